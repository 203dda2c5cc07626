using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared;
using static ZenreNor.PlatformServices.Shared.AllowExecution;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts
{
    /// <summary>
    ///     This component hosts services related to Lab functionality.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "ILabService")]
    public interface ILabServiceAsync
    {
        /// <summary>
        ///     Creates and returns a cumulative lab data model for displaying in lab views.
        /// </summary>
        /// <param name="settings">
        ///     <see cref="LabDataModelSettings" /> for retrieving lab results and lab progno metadata. This
        ///     also states what the maximum (nr of) lab results should be.
        /// </param>
        /// <returns>Cumulative <see cref="LabDataModel" /></returns>
        [OperationContractAttribute(Name = "GetCumulativeLabReport")]
        [HiXPatientRequiredAttribute]
        Task<LabDataModel> GetCumulativeLabReportAsync([HiXParameter(AllowNull = false)]
            LabDataModelSettings settings);

        /// <summary>
        ///     This service returns the lab requests that are in the given time interval. After the request, a delay is taken
        ///     into account, which allows collected results to be entered.
        /// </summary>
        /// <param name="sourceId">
        ///     The objectreference of the class LAB_BRON which contains the definition of the lab orders to
        ///     filter.
        /// </param>
        /// <param name="templateId">
        ///     The reference of the class LAB_SJABLO which contains the definition of the lab result
        ///     templates to filter.
        /// </param>
        /// <param name="startDate">The start date of the search interval.</param>
        /// <param name="endDate">The end date of the search interval.</param>
        /// <param name="delay">The support delay in seconds.</param>
        /// <param name="options">The query options to be transferred with service.</param>
        /// <returns>The lab requests.</returns>
        [OperationContractAttribute(Name = "GetPatientRequests")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_L_AANVRG")]
        [return: HiXClassId("LAB_L_AANVRG2")]
        [return: HiXClassId("LAB_L_AANVRG3")]
        [return: HiXClassId("LAB_L_AANVRG4")]
        [return: HiXClassId("LAB_L_AANVRG5")]
        Task<ExchangeCollection> GetPatientRequestsAsync([HiXClassId("LAB_BRON")] HiXObjectReference sourceId,
            [HiXClassId("LAB_SJABLO")] [HiXParameter(AllowNull = true)] HiXObjectReference templateId,
            [HiXParameter(AllowNull = false)] DateTime startDate, [HiXParameter(AllowNull = false)] DateTime endDate,
            [HiXParameter(AllowNull = false)] int delay,
            ServiceQueryOptions options);

        /// <summary>
        ///     Gets the specified lab request.
        /// </summary>
        /// <param name="id">The lab request id.</param>
        /// <returns>The lab request.</returns>
        [OperationContractAttribute(Name = "GetLabRequest")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_L_AANVRG")]
        Task<ExchangeObject> GetLabRequestAsync([HiXClassId("LAB_L_AANVRG")] HiXObjectReference id, ServiceViewOptions options);

        /// <summary>
        ///     Gets the specific lab request for the specified id
        /// </summary>
        /// <param name="id">The lab request id (long or short)</param>
        [OperationContractAttribute(Name = "GetLabRequestById")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_L_AANVRG")]
        [return: HiXClassId("LAB_L_AANVRG2")]
        [return: HiXClassId("LAB_L_AANVRG3")]
        [return: HiXClassId("LAB_L_AANVRG4")]
        [return: HiXClassId("LAB_L_AANVRG5")]
        Task<ExchangeObject> GetLabRequestByIdAsync([HiXClassId("LAB_L_AANVRG")] [HiXClassId("LAB_L_AANVRG2")] [HiXClassId("LAB_L_AANVRG3")] [HiXClassId("LAB_L_AANVRG4")] [HiXClassId("LAB_L_AANVRG5")]
            HiXObjectReference id, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the specified lab result.
        /// </summary>
        /// <param name="id">The lab result id.</param>
        /// <param name="labDataModelSettings">The laboratory data model settings.</param>
        /// <returns>The lab result.</returns>
        [OperationContractAttribute(Name = "GetLabResult")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        Task<ExchangeObject> GetLabResultAsync([HiXClassId("LAB_HUIDIGE_UITSLAG")] HiXObjectReference id,
            LabResultObjectSettings labDataModelSettings, ServiceViewOptions options);

        /// <summary>
        ///     Gets the latest lab results for the patient in context.
        /// </summary>
        /// <param name="settings">
        ///     The lab result object settings, if not set <see cref="LabResultObjectSettings.Default" /> is used.
        /// </param>
        /// <param name="options">Additional options to be taken into account.</param>
        /// <param name="days">The number of days to look back.</param>
        /// <returns>The lab results.</returns>
        [OperationContractAttribute(Name = "GetLatestLabResults")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        Task<ExchangeCollection> GetLatestLabResultsAsync(LabResultObjectSettings settings, int days, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the root nodes of the requesttree for the supplied laborder definition.
        /// </summary>
        /// <remarks>Returns all root nodes of the labdefinition that have at least one active request.</remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose requesttree should be obtained.</param>
        /// <returns>The rootnodes of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetRequestTreeRootNodesForLabDefinition")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeRootNodesForLabDefinitionAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the child nodes of the specified request tree node of the supplied laborder definition.
        /// </summary>
        /// <remarks>Returns all rootnodes of the supplied labdefinition that have at least one active request.</remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose root node request tree should be obtained.</param>
        /// <param name="requestTreeNodeId">The id of the requesttreenode whose subnodes should be obtained.</param>
        /// <returns>The subnodes of the supplied request tree node of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetRequestTreeSubNodesFromRootNodeForLabDefinition")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForLabDefinitionAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the root nodes of the requesttree for the supplied laborder definition and sample collection moment.
        /// </summary>
        /// <remarks>Returns all root nodes of the labdefinition that have at least one active request.</remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose requesttree should be obtained.</param>
        /// <param name="sampleCollectionMomentId">The id of the sample collection moment whose requesttree should be obtained.</param>
        /// <returns>The rootnodes of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMomentAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the child nodes of the specified request tree node of the supplied laborder definition.
        /// </summary>
        /// <remarks>Returns all rootnodes of the supplied labdefinition that have at least one active request.</remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose request tree should be obtained.</param>
        /// <param name="requestTreeNodeId">The id of the requesttreenode whose subnodes should be obtained.</param>
        /// <param name="sampleCollectionMomentId">The id of the sample collection moment whose requesttree should be obtained.</param>
        /// <returns>The subnodes of the supplied request tree node of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMomentAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the root nodes of the requesttree for the supplied medical microbiology laborder definition.  This method is
        ///     optimized for efficiency in medical microbiology.
        /// </summary>
        /// <remarks>
        ///     Returns all root nodes of the labdefinition that have at least one medical microbiology request that has
        ///     the supplied user as finalreader and that request is not afgetekend
        /// </remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose requesttree should be obtained.</param>
        /// <param name="originId">An optional parameter that can be used to filter by specific origin (can be empty)</param>
        /// <param name="materialId">An optional parameter that can be used to filter by specific material (can be empty)</param>
        /// <returns>The rootnodes of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetMyRequestTreeRootNodesForMedicalMicrobiology")]
        [HiXPatientRequiredAttribute]
        [AsAuthenticatedUser]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetMyRequestTreeRootNodesForMedicalMicrobiologyAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the child nodes of the specified request tree node of the supplied laborder definition.  This method is
        ///     optimized for efficiency in medical microbiology.
        /// </summary>
        /// <remarks>Returns all rootnodes of the supplied labdefinition that have at least one active request.</remarks>
        /// <param name="labDefinitionId">The id of the laboratory definition whose requesttree should be obtained.</param>
        /// <param name="requestTreeNodeId">The id of the requesttreenode whose subnodes should be obtained.</param>
        /// <param name="originId">An optional parameter that can be used to filter by specific origin (can be empty)</param>
        /// <param name="materialId">An optional parameter that can be used to filter by specific material (can be empty)</param>
        /// <returns>The subnodes of the supplied request tree node of the supplied laboratory definition.</returns>
        [OperationContractAttribute(Name = "GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology")]
        [HiXPatientRequiredAttribute]
        [AsAuthenticatedUser]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiologyAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceQueryOptions options);

        /// <summary>
        ///     Gets the lab content items for a lab order.
        /// </summary>
        /// <param name="labOrderId">The id of lab order.</param>
        /// <returns>The lab content items.</returns>
        [OperationContractAttribute(Name = "GetLabContentItemsForLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LAINHOUD")]
        [return: HiXClassId("ORDERLAB_LAINHOUD_D")]
        Task<ExchangeCollection> GetLabContentItemsForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")]
            [HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets a lab order with the specified id.
        /// </summary>
        /// <param name="labOrderId">The id of the lab order.</param>
        /// <returns>The lab order.</returns>
        [OperationContractAttribute(Name = "GetLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        Task<ExchangeObject> GetLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Updates the lab order's properties with the specified post values.
        /// </summary>
        /// <param name="labOrderId">The lab order id.</param>
        /// <param name="postValues">The post values.</param>
        /// <returns>The updated lab order.</returns>
        [OperationContractAttribute(Name = "UpdateLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        Task<ExchangeObject> UpdateLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId, PostValues postValues,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Updates the lab order's extract moment.
        /// </summary>
        /// <param name="labOrderId">The lab order id.</param>
        /// <param name="extractMomentId">The lab order extract moment id.</param>
        /// <returns>The updated lab order.</returns>
        [OperationContractAttribute(Name = "UpdateLabOrderWithExtractMoment")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        Task<ExchangeObject> UpdateLabOrderWithExtractMomentAsync(
            [HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId, [HiXClassId("ORDERLAB_PRIKRONDE")]
            HiXObjectReference extractMomentId, ServiceViewOptions viewOptions);

        /// <summary>
        ///     Adds a new lab order from the specified laborder definition and (optionally) workflow.
        /// </summary>
        /// <param name="labOrderDefinitionId">
        ///     The laborder definition id of the query to create. Can be
        ///     <seealso cref="HiXObjectReference.Empty" />
        /// </param>
        /// <param name="workflowId">The workflow id of the order create. Can be <seealso cref="HiXObjectReference.Empty" /></param>
        /// <returns>A new lab order.</returns>
        [OperationContractAttribute(Name = "AddLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        [return: HiXClassId("ORDERLAB_LABORDER_D")]
        Task<ExchangeObject> AddLabOrderAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderDefinitionId,
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")]
            HiXObjectReference workflowId,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Gets the extract moments lookup for the specified lab order.
        /// </summary>
        /// <param name="labOrderId">The id of the lab order.</param>
        /// <param name="workflowId">
        ///     The id of the workflow. <seealso cref="HiXObjectReference.Empty" /> when no
        ///     workflow is used.
        /// </param>
        /// <returns>The list of available extract moments for the supplied lab order.</returns>
        [OperationContractAttribute(Name = "GetExtractMomentsLookupForLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_PRIKRONDE")]
        Task<ExchangeCollection> GetExtractMomentsLookupForLabOrderAsync(
            [HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId, [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")]
            HiXObjectReference workflowId, ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the origins lookup for the specified lab order and material combination.
        /// </summary>
        /// <param name="labOrderId">The id of the lab order.</param>
        /// <returns>The list of available origins for the supplied lab order and material combination.</returns>
        [OperationContractAttribute(Name = "GetOriginsLookupForLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeCollection> GetOriginsLookupForLabOrderAsync(
            [HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId, ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the materials lookup for the specified lab order and origin combination.
        /// </summary>
        /// <param name="labOrderId">The id of the lab order.</param>
        /// <returns>The list of available materials for the supplied lab order and origin combination.</returns>
        [OperationContractAttribute(Name = "GetMaterialsLookupForLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        Task<ExchangeCollection> GetMaterialsLookupForLabOrderAsync(
            [HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId, ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the origins lookup for the specified dummy lab order and material combination.
        /// </summary>
        /// <remarks>
        ///     Returns the origins filtered by:
        ///     - material id
        ///     - lab order definition id
        ///     - all originNodes (boomstructuur)
        /// </remarks>
        /// <param name="materialId">The id of the displayed material</param>
        /// <param name="labOrderdefinitionId">The lab order definition to check the indication material relations.</param>
        /// <returns>The list of available origins for the dummy lab order and specified material combination.</returns>
        [OperationContractAttribute(Name = "GetMyOriginsLookupForDummyLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeCollection> GetMyOriginsLookupForDummyLabOrderAsync(
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId, ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the materials lookup for the specified dummy lab order.
        /// </summary>
        /// <remarks>
        ///     Returns the materials filtered by:
        ///     - lab order definition id
        /// </remarks>
        /// <param name="labOrderdefinitionId">The lab order definition to check the indication material relations.</param>
        /// <returns>The list of available materials for the dummy lab order.</returns>
        [OperationContractAttribute(Name = "GetMyMaterialsLookupForDummyLabOrder")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        Task<ExchangeCollection> GetMyMaterialsLookupForDummyLabOrderAsync(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the laboratory results by laboratory test.
        /// </summary>
        /// <remarks>
        ///     The results are sorted descending on date of registration (= monstermoment?).
        /// </remarks>
        /// <param name="labTestId">The lab test id of the query to retrieve. Cannot be empty!</param>
        /// <param name="startDate">
        ///     Optional date from which to return lab results. if set to <c>null</c> no restrictions are used.
        /// </param>
        /// <param name="endDate">
        ///     Optional date to which to return lab results. if set to <c>null</c> no restrictions are used.
        /// </param>
        /// <returns>The lab results for the lab-test id.</returns>
        [OperationContractAttribute(Name = "GetLabResultsByLabTest")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_HUIDIGE_UITSLAG")]
        Task<ExchangeCollection> GetLabResultsByLabTestAsync([HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId,
            [HiXParameter(AllowNull = true)] DateTime? startDate, [HiXParameter(AllowNull = true)] DateTime? endDate,
            ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the laboratory test.
        /// </summary>
        /// <param name="labTestId">The lab test id of the query to retrieve. Cannot be empty!</param>
        /// <returns>The queried laboratory test for the lab-test id.</returns>
        [OperationContractAttribute(Name = "GetLabTest")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("LAB_L_B_OMS")]
        Task<ExchangeObject> GetLabTestAsync([HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Updates the lab order's content items.
        /// </summary>
        /// <param name="labOrderId">The lab order id.</param>
        /// <param name="updateContentItems">The existing content items and their possible updates.</param>
        /// <param name="postValues">The post values.</param>
        /// <returns>The updated lab order.</returns>
        [OperationContractAttribute(Name = "UpdateLabOrderWithContentItems")]
        [HiXPatientRequiredAttribute]
        [return: HiXClassId("ORDERLAB_LABORDER")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateLabOrderWithContentItemsAsync(
            [HiXClassId("ORDERLAB_LABORDER")] HiXObjectReference labOrderId, UpdateContentItems updateContentItems,
            PostValues postValues,
            ServiceViewOptions viewOptions);
    }
}
