/*
 * Declares the WCF service contract for patient lab data: a cumulative lab report, lab requests
 * and results, request-tree nodes, lab orders with their content items, and lookups that feed
 * order updates. Every operation carries HiXPatientRequired. Most take or return
 * HiXObjectReference, ExchangeObject or ExchangeCollection values, with HiXClassId attributes
 * naming the object classes each accepts or returns. Calls chain through these classes: tree root
 * operations return UNIBOOM_NODE objects that the sub-node operations take back, and AddLabOrder
 * returns the ORDERLAB_LABORDER class that the other order operations accept.
 */
namespace ZenreNor.PlatformServices.Lab.Contracts
{
    using ZenreNor.PlatformServices.Lab.Contracts.Data;
    using ZenreNor.PlatformServices.Shared;
    using static ZenreNor.PlatformServices.Shared.AllowExecution;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;

    /// <summary>
    /// WCF uses this Namespace as the XML namespace of the contract's messages and metadata, so
    /// clients built against it depend on it staying unchanged.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ILabService
    {
        /// <summary>
        /// The only operation returning a typed LabDataModel rather than an exchange object or
        /// collection; settings must not be null.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        LabDataModel GetCumulativeLabReport([HiXParameter(AllowNull = false)] LabDataModelSettings settings);

        /// <summary>
        /// templateId is the only parameter allowed to be null, while both dates and delay must be
        /// supplied. The collection may mix objects of all five request classes listed on the
        /// return.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_L_AANVRG")]
        [return: HiXClassId("LAB_L_AANVRG2")]
        [return: HiXClassId("LAB_L_AANVRG3")]
        [return: HiXClassId("LAB_L_AANVRG4")]
        [return: HiXClassId("LAB_L_AANVRG5")]
        ExchangeCollection GetPatientRequests(
            [HiXClassId("LAB_BRON")] HiXObjectReference sourceId,
            [HiXParameter(AllowNull = true)][HiXClassId("LAB_SJABLO")] HiXObjectReference templateId,
            [HiXParameter(AllowNull = false)] DateTime startDate,
            [HiXParameter(AllowNull = false)] DateTime endDate,
            [HiXParameter(AllowNull = false)] int delay,
            ServiceQueryOptions options);

        /// <summary>
        /// Accepts and returns only LAB_L_AANVRG and takes view options, whereas GetLabRequestById
        /// below accepts any of five request classes and takes query options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_L_AANVRG")]
        ExchangeObject GetLabRequest(
            [HiXClassId("LAB_L_AANVRG")] HiXObjectReference id,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_L_AANVRG")]
        [return: HiXClassId("LAB_L_AANVRG2")]
        [return: HiXClassId("LAB_L_AANVRG3")]
        [return: HiXClassId("LAB_L_AANVRG4")]
        [return: HiXClassId("LAB_L_AANVRG5")]
        ExchangeObject GetLabRequestById(
            [HiXClassId("LAB_L_AANVRG"), HiXClassId("LAB_L_AANVRG2"), HiXClassId("LAB_L_AANVRG3"), HiXClassId("LAB_L_AANVRG4"), HiXClassId("LAB_L_AANVRG5")] HiXObjectReference id,
            ServiceQueryOptions options);

        /// <summary>
        /// The settings parameter is typed LabResultObjectSettings, the same type
        /// GetLatestLabResults takes, despite its name.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        ExchangeObject GetLabResult(
            [HiXClassId("LAB_HUIDIGE_UITSLAG")] HiXObjectReference id,
            LabResultObjectSettings labDataModelSettings,
            ServiceViewOptions options);

        /// <summary>
        /// Returns the same result class that GetLabResult accepts, so references from this
        /// collection can be passed there; days has no HiXParameter mark.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        ExchangeCollection GetLatestLabResults(
            LabResultObjectSettings settings,
            int days,
            ServiceQueryOptions options);

        /// <summary>
        /// The UNIBOOM_NODE references returned here are the class that
        /// GetRequestTreeSubNodesFromRootNodeForLabDefinition takes as requestTreeNodeId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetRequestTreeRootNodesForLabDefinition(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetRequestTreeSubNodesFromRootNodeForLabDefinition(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            ServiceQueryOptions options);

        /// <summary>
        /// Same root and sub-node pair as above, further narrowed by an ORDERLAB_PRIKRONDE
        /// reference, the class GetExtractMomentsLookupForLabOrder returns.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId,
            ServiceQueryOptions options);

        /// <summary>
        /// requestTreeNodeId takes the UNIBOOM_NODE class returned by the
        /// by-sample-collection-moment root operation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId,
            ServiceQueryOptions options);

        /// <summary>
        /// Only this operation and its sub-node counterpart carry AsAuthenticatedUser. The origin
        /// and material references take the classes returned by the origin and material lookups.
        /// </summary>
        [OperationContract]
        [AsAuthenticatedUser]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetMyRequestTreeRootNodesForMedicalMicrobiology(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes the same origin and material classes as the root operation, plus a UNIBOOM_NODE
        /// reference of the class that operation returns.
        /// </summary>
        [OperationContract]
        [AsAuthenticatedUser]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        ExchangeCollection GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            ServiceQueryOptions options);

        /// <summary>
        /// Accepts either lab order class and may return content items of either listed class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LAINHOUD")]
        [return: HiXClassId("ORDERLAB_LAINHOUD_D")]
        ExchangeCollection GetLabContentItemsForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Accepts and may return either ORDERLAB_LABORDER or ORDERLAB_LABORDER_D.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        ExchangeObject GetLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// Takes PostValues for the order; accepts and returns both order classes, unlike
        /// UpdateLabOrderWithContentItems.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        ExchangeObject UpdateLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            PostValues postValues,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// extractMomentId takes the ORDERLAB_PRIKRONDE class returned by
        /// GetExtractMomentsLookupForLabOrder.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        ExchangeObject UpdateLabOrderWithExtractMoment(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference extractMomentId,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// workflowId accepts either ORDERCOM_ORDER or ORDERCOM_ORDER_DFT. The returned order class
        /// is what the order read, update and lookup operations take as labOrderId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        ExchangeObject AddLabOrder(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderDefinitionId,
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference workflowId,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// Listing the two HiXClassId attributes in separate brackets is equivalent in C# to the
        /// comma form used elsewhere. This lookup alone takes the workflow reference alongside the
        /// order.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_PRIKRONDE")]
        ExchangeCollection GetExtractMomentsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference workflowId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Returns ORDERLAB_HERKOMST objects, the class the medical microbiology tree operations
        /// take as originId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        ExchangeCollection GetOriginsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Returns ORDERLAB_MATERIAAL objects, the class the medical microbiology tree operations
        /// take as materialId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        ExchangeCollection GetMaterialsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Works from an order definition instead of an order; materialId takes the class
        /// GetMyMaterialsLookupForDummyLabOrder returns.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        ExchangeCollection GetMyOriginsLookupForDummyLabOrder(
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Needs only the order definition, while the matching origins lookup also takes a material
        /// reference.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        ExchangeCollection GetMyMaterialsLookupForDummyLabOrder(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Both dates are nullable and marked AllowNull, unlike GetPatientRequests, whose dates are
        /// non-nullable and required.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        ExchangeCollection GetLabResultsByLabTest(
            [HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId,
            [HiXParameter(AllowNull = true)] DateTime? startDate,
            [HiXParameter(AllowNull = true)] DateTime? endDate,
            ServiceQueryOptions queryOptions);

        /// <summary>
        /// Returns the LAB_L_B_OMS class that GetLabResultsByLabTest takes as labTestId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("LAB_L_B_OMS")]
        ExchangeObject GetLabTest(
            [HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// Returns ExchangeObjectWithStatus&lt;PostObjectStatus&gt;, unlike the other updates. It
        /// accepts only ORDERLAB_LABORDER, not ORDERLAB_LABORDER_D, and takes content item changes
        /// alongside PostValues.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateLabOrderWithContentItems(
            [HiXClassId("ORDERLAB_LABORDER")] HiXObjectReference labOrderId,
            UpdateContentItems updateContentItems,
            PostValues postValues,
            ServiceViewOptions viewOptions);
    }
}
