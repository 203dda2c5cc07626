/*
 * Declares the operations a service exposes for creating, driving and querying orders, order
 * drafts and their workflow process data. A draft is started from an order definition reference,
 * and the draft operations return an object tagged ORDERCOM_PROCDATA. That process data reference
 * is the class the ContinueWorkflow variants accept, so the workflow can be carried forward step
 * by step. A reference tagged ORDERCOM_ORDER_DFT is what the finalize operations take. The lookup
 * operations take an order or draft reference and return collections tagged with the class of the
 * items they list. Attributes on parameters and returns name the expected class of each reference,
 * whether null is allowed and what patient requirement applies. Numbered variants add or change
 * parameters while the earlier signatures stay declared beside them.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.PlatformServices.Workflow.Contracts
{
    /// <summary>
    /// Every method in this interface carries OperationContract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IOrderService
    {
        /// <summary>
        /// Returns an OrderModel rather than an ExchangeObject and is marked as not needing a
        /// patient. definitionId is tagged as an order definition, while linkedObjectId is exempt
        /// from the class-id check and carries no AllowNull flag.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel CreateOrder([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Requires a patient. The returned process data object has the same class tag that
        /// ContinueWorkflow, ContinueWorkflowV2 and ContinueWorkflowV3 expect for
        /// workflowProcessDataId, so its reference is the starting point for continuing the
        /// workflow.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject CreateOrderDraftAndGetProcessData([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, ServiceViewOptions viewOptions);

        /// <summary>
        /// results maps an object reference to one PostValue per key, so each referenced object can
        /// appear at most once per call. The return carries the same process data tag as the input,
        /// so the returned object can be fed into the next call.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject ContinueWorkflow([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, PostValue> results, ServiceViewOptions options);

        /// <summary>
        /// Same inputs as ContinueWorkflow plus supportedClientCapabilities, a list of strings
        /// explicitly marked AllowNull, so callers that report no capabilities may pass null.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject ContinueWorkflowV2([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, PostValue> results, [HiXParameter(AllowNull = true)] List<string> supportedClientCapabilities, ServiceViewOptions options);

        /// <summary>
        /// Keeps the nullable capability list of V2 but replaces the PostValue dictionary with
        /// ElementResultModel values. This is the same dictionary type that
        /// FinalizeOrderWithPostponedElementResults takes as elementsData.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject ContinueWorkflowV3([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, ElementResultModel> results, [HiXParameter(AllowNull = true)] List<string> supportedClientCapabilities, ServiceViewOptions options);

        /// <summary>
        /// Adds a linked object to the draft creation. Unlike the objects-provider variant below,
        /// linkedObjectId here is exempt from class checking but is not marked AllowNull.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject CreateOrderDraftAndGetProcessDataWithLinkedObject([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Both objectsProviderId (tagged SYSTEEM_OBJSPROVIDER) and linkedObjectId are marked
        /// AllowNull, so either can be omitted. CreateOrderDraft below declares the same parameter
        /// types and attributes in the same order.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject CreateOrderDraftAndGetProcessDataWithObjectsProvider([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId,
            [HiXClassId("SYSTEEM_OBJSPROVIDER"), HiXParameter(AllowNull = true)] HiXObjectReference objectsProviderId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId,
            ServiceViewOptions viewOptions);
            
        /// <summary>
        /// Creates an order draft with specified linked objects, objects provider, and view options.
        /// </summary>
        /// <param name="orderDefinitionId">The ID of the order definition.</param>
        /// <param name="objectsProviderId">The ID of the objects provider.</param>
        /// <param name="linkedObjectId">The ID of the linked object.</param>
        /// <param name="options">The view options for the order draft.</param>
        /// <returns>
        /// An exchange object representing the process data of the created order draft.
        /// </returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject CreateOrderDraft([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId,
            [HiXClassId("SYSTEEM_OBJSPROVIDER"), HiXParameter(AllowNull = true)] HiXObjectReference objectsProviderId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId,
            ServiceViewOptions options);

        /// <summary>
        /// Counterpart of CreateOrder that takes only the order definition reference, with no
        /// patient required and an OrderModel result.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel CreateOrderNoLinkedObject([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId);

        /// <summary>
        /// Starts from a reference tagged MAPPING_ENVVAR instead of an order definition. Otherwise
        /// it has the same linked-object parameter and OrderModel result as CreateOrder.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel CreateOrderForEnvironmentVariable([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Takes and returns an OrderModel, so a model obtained from one of the
        /// OrderModel-returning operations can be passed straight in.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel TraverseOrder(OrderModel orderModel);

        /// <summary>
        /// Has exactly the same signature and attributes as TraverseOrder, so callers can switch
        /// between the two without changing arguments.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel TryTraverseOrder(OrderModel orderModel);

        /// <summary>
        /// Takes the OrderModel together with view options and returns an OrderModel, like the
        /// other model-based operations that do not require a patient.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel PostOrder(OrderModel orderModel, ServiceViewOptions options);

        /// <summary>
        /// The only operation in this interface marked ClientRegistryRegisterGetMethod. Both the
        /// input and the returned object are tagged ORDERCOM_ORDER, and no patient is required.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeObject GetOrder([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId, ServiceViewOptions options);

        /// <summary>
        /// Draft counterpart of GetOrder: input and output are tagged ORDERCOM_ORDER_DFT. Unlike
        /// GetOrder, it requires a patient and lacks the client registry attribute.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ORDER_DFT")]
        ExchangeObject GetOrderDraft([HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceViewOptions options);

        /// <summary>
        /// Takes a plain string for the report type and carries no patient attribute. The returned
        /// items are tagged OVZGEN_OVZGEN, the class that every reportId parameter in the report
        /// operations below expects.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetMyReportsForContext(string orderReportType, ServiceQueryOptions options);

        /// <summary>
        /// Return class validation is disabled, so the collection is not bound to a single class.
        /// filter is keyed by string names, and parameterObjectId may be null and may be of any
        /// class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetOrdersForPeerConsultationReport([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Written with the positional constructor form of HiXPatientRequired rather than the named
        /// property, with the same Required value. inputValueName selects the input, and
        /// limitValues is a string-keyed map used to restrict the lookup.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetPeerConsultationReportInputValueLookup([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName,
            Dictionary<string, PostValue> limitValues,
            ServiceQueryOptions options);

        /// <summary>
        /// The only operation in this interface whose patient requirement is Optional. It shares
        /// the report parameters of the peer consultation query, but its result is tagged
        /// ORDERCOM_ACTIE instead of being unvalidated.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("ORDERCOM_ACTIE")]
        ExchangeCollection GetTasksForMyTasksReport([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Same parameter list as GetPeerConsultationReportInputValueLookup, but with no patient
        /// attribute at all.
        /// </summary>
        [OperationContract]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetMyTasksReportInputValueLookup([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName,
            Dictionary<string, PostValue> limitValues,
            ServiceQueryOptions options);

        /// <summary>
        /// Uses linkedObjectId in the position the other report queries give to parameterObjectId.
        /// The result is tagged ORDERCOM_ORDER, and no patient is required.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeCollection GetOrdersForPatientReport([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Every reference parameter here is marked AllowNull: the linked object, the order and
        /// specialism collections, and the report. The two booleans are always supplied, so a
        /// caller must choose both filters explicitly.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeCollection GetOrdersForOrdersPerPatientWidget([DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId,
            [HiXClassId("ORDERCOM_ORDER"), HiXParameter(AllowNull = true)] HiXCollectionReference orderIds,
            [HiXClassId("OVZGEN_OVZGEN"), HiXParameter(AllowNull = true)] HiXObjectReference reportId,
            bool filterLinkedObject,
            bool onlyMyTasks,
            [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)] HiXCollectionReference specialismIds,
            ServiceQueryOptions options);

        /// <summary>
        /// dateFrom is a non-nullable DateTime, so a lower bound must always be given.
        /// orderDefinitionIds carries no AllowNull flag here, unlike in the V2 variant.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeCollection GetOrdersForPatient(DateTime dateFrom, [HiXClassId("ORDERCOM_ORDDEF")] HiXCollectionReference orderDefinitionIds, ServiceQueryOptions options);

        /// <summary>
        /// Compared with GetOrdersForPatient, the definition collection may be null, and
        /// onlyPendingOrders and descriptionSearchQuery are added. The string query carries no
        /// AllowNull attribute.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeCollection GetOrdersForPatientV2(DateTime from,
            [HiXClassId("ORDERCOM_ORDDEF"), HiXParameter(AllowNull = true)] HiXCollectionReference orderDefinitionIds,
            bool onlyPendingOrders,
            string descriptionSearchQuery,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns the order definitions of the orders the client can add to the patient.
        /// </summary>
        /// <param name="options">Service options.</param>
        /// <returns>The order definitions.</returns>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        ExchangeCollection GetMyMobileOrderDefinitionsForAddingOrders(ServiceQueryOptions options);

        /// <summary>
        /// Takes only view options and returns a single order definition, with no patient
        /// attribute.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        ExchangeObject GetOrderDefinitionForWoundForm(ServiceViewOptions options);

        /// <summary>
        /// HiXPatientRequired is applied without an argument, unlike every other use here. The
        /// operation takes a collection of orders plus one global action and returns a collection
        /// tagged ORDERCOM_ORDER.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeCollection DoGlobalAction([HiXClassId("ORDERCOM_ORDER")] HiXCollectionReference orderIds, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceQueryOptions options);

        /// <summary>
        /// Works on a single order rather than a collection and returns process data, which can be
        /// carried on with the ContinueWorkflow variants. supportedClientCapabilities is not marked
        /// AllowNull here, unlike in ContinueWorkflowV2.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject DoGlobalActionV2([HiXClassId("ORDERCOM_ORDER")]  HiXObjectReference orderId,
            [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId,
            List<string> supportedClientCapabilities,
            ServiceViewOptions options);

        /// <summary>
        /// Same shape as DoGlobalActionV2, but it takes a reference tagged ORDERCOM_FLOWTRAN in
        /// place of the global action and also returns process data.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject DoTransition(
            [HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId,
            [HiXClassId("ORDERCOM_FLOWTRAN")] HiXObjectReference transitionId,
            List<string> supportedClientCapabilities,
            ServiceViewOptions options);

        /// <summary>
        /// Looks up CSZISLIB_ARTS items from an order definition, whereas the lookups that follow
        /// start from an order or draft reference.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysiciansForWorkflow([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// orderId carries two class-id tags, ORDERCOM_ORDER and ORDERCOM_ORDER_DFT. Most of the
        /// workflow lookups below use the same pairing, so both finalized orders and drafts are
        /// named as valid inputs.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysiciansLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Same as GetPhysiciansLookupForWorkflow with an added searchTerm string, which carries no
        /// AllowNull attribute.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetSearchablePhysiciansLookup(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, string searchTerm, ServiceQueryOptions options);

        /// <summary>
        /// Returns CSZISLIB_AANVAFD items for an order or draft. GetDepartmentsForWorkflow returns
        /// the same class without needing an order.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_AANVAFD")]
        ExchangeCollection GetRequestingDepartmentsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// physicianId and locationId are both marked AllowNull, and startDate is a nullable
        /// DateTime, so only orderId is mandatory. The physician and location tags match the
        /// classes returned by the physician and location lookups, so their results fit these
        /// parameters.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("EPISODE_DBCPER")]
        ExchangeCollection GetDBCLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
            [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)] HiXObjectReference physicianId,
            [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)] HiXObjectReference locationId, DateTime? startDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns CSZISLIB_TBI items for an order or draft, using the same two-tag orderId as the
        /// other workflow lookups.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_TBI")]
        ExchangeCollection GetChargeOrganizationsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Returns CSZISLIB_LOCCODE items, the class the locationId parameter of
        /// GetDBCLookupForWorkflow expects.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        ExchangeCollection GetLocationsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Returns ORDERCOM_ROLLEN items for the given order or draft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ROLLEN")]
        ExchangeCollection GetRolesLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Returns ORDERCOM_ONTV items. The prepared-recipient lookups below return a different
        /// class, ORDERCOM_PREP_ONTV.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ONTV")]
        ExchangeCollection GetRecipientsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Also needs an activity reference tagged ORDERCOM_HANDELNG, the same class
        /// GetOutputActivityProcessData takes as activityId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PREP_ONTV")]
        ExchangeCollection GetPreparedRecipientsLookup(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
            [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId, ServiceQueryOptions options);

        /// <summary>
        /// Searchable form of GetPreparedRecipientsLookup, taking the same order and activity
        /// references plus a searchTerm string.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PREP_ONTV")]
        ExchangeCollection GetSearchablePreparedRecipientsLookup(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
            [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId, string searchTerm, ServiceQueryOptions options);

        /// <summary>
        /// Returns ORDERCOM_PRIORITEIT items for the given order or draft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PRIORITEIT")]
        ExchangeCollection GetPrioritiesLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Returns CSZISLIB_CONSSET items, the class the settingId parameters of
        /// GetSettingLinkedObjectLookupForWorkflow and NeedsSettingLinkedObjectForWorkflow expect.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("CSZISLIB_CONSSET")]
        ExchangeCollection GetConsultSettingsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// Returns ORDERCOM_TKPATRNI items for the given order or draft.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_TKPATRNI")]
        ExchangeCollection GetRecurrencePatternsLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

        /// <summary>
        /// The return is tagged with four classes through separate attribute lists, and orderId
        /// uses two separate lists rather than one combined list. The result depends on both the
        /// order and the chosen setting.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("OPNAME_OPNAME")]
        [return: HiXClassId("OK_OKINFO")]
        [return: HiXClassId("SEH_SEHREG")]
        [return: HiXClassId("PREOP_SCREEN")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeCollection GetSettingLinkedObjectLookupForWorkflow(
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
            [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, ServiceQueryOptions options);

        /// <summary>
        /// Takes the same order and setting references as GetSettingLinkedObjectLookupForWorkflow
        /// but returns only a boolean, with no query options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        bool NeedsSettingLinkedObjectForWorkflow(
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
            [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId);

        /// <summary>
        /// Identifies the order by a repetition reference tagged ORDERCOM_HERHALING plus a start
        /// moment, instead of by an order reference.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeObject GetRepetitionOrderForStartMoment([HiXClassId("ORDERCOM_HERHALING")] HiXObjectReference repetitionId, DateTime startDateTime, ServiceViewOptions options);

        /// <summary>
        /// Model-based form of the single-order global action: it returns an OrderModel instead of
        /// process data and does not require a patient.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel TryGlobalAction([HiXClassId("ORDERCOM_ORDER")]  HiXObjectReference orderId, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceViewOptions options);

        /// <summary>
        /// Combines the repetition and start-moment inputs of GetRepetitionOrderForStartMoment with
        /// a global action reference, and returns an OrderModel.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        OrderModel TryGlobalActionForRepetitionOrder([HiXClassId("ORDERCOM_HERHALING")] HiXObjectReference repetitionId, DateTime startDateTime, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceViewOptions options);

        /// <summary>
        /// The input and the return are both tagged with either the order or the draft class, so
        /// the result is the same kind of object the caller passed in. The values travel as
        /// PostValues.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        [return: HiXClassId("ORDERCOM_ORDER_DFT")]
        ExchangeObject AddOrUpdateOrderFields([HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")]  HiXObjectReference orderId, PostValues values, ServiceViewOptions options);

        /// <summary>
        /// Takes only a draft reference and returns an object tagged ORDERCOM_ORDER, so this is
        /// where a draft reference is exchanged for an order.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeObject FinalizeOrder(
            [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Also takes a draft, but returns process data rather than an order. elementsData uses the
        /// same ElementResultModel dictionary as ContinueWorkflowV3.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject FinalizeOrderWithPostponedElementResults(
            [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, Dictionary<HiXObjectReference, ElementResultModel> elementsData, ServiceViewOptions viewOptions);

        /// <summary>
        /// Same as FinalizeOrderWithPostponedElementResults but with no element data; it also
        /// returns process data.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_PROCDATA")]
        ExchangeObject FinalizeOrderWithPostponedElements(
            [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Returns the note of an order or order draft.
        /// </summary>
        /// <param name="orderNoteId">The ID of the order note.</param>
        /// <param name="viewOptions">The view options for the order note.</param>
        /// <returns>An exchange object containing the order note.</returns>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_NOTITIE"), HiXClassId("ORDERCOM_NOTITIE_DFT")]
        ExchangeObject GetOrderNote([HiXClassId("ORDERCOM_NOTITIE"), HiXClassId("ORDERCOM_NOTITIE_DFT")] HiXObjectReference orderNoteId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Updates an order note with the specified text and returns the updated exchange object.
        /// </summary>
        /// <param name="orderNoteId">The ID of the order note to update.</param>
        /// <param name="text">The new text for the order note.</param>
        /// <param name="options">The service view options.</param>
        /// <returns>The updated exchange object.</returns>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_NOTITIE"), HiXClassId("ORDERCOM_NOTITIE_DFT")]
        ExchangeObject UpdateOrderNote([HiXClassId("ORDERCOM_NOTITIE"), HiXClassId("ORDERCOM_NOTITIE_DFT")] HiXObjectReference orderNoteId, string text, ServiceViewOptions options);

        /// <summary>
        /// Validates order fields based on the provided order ID, values, and options.
        /// </summary>
        /// <param name="orderId">The order ID to validate.</param>
        /// <param name="values">The values to validate.</param>
        /// <param name="options">The service view options.</param>
        /// <returns>
        /// An exchange object containing the validated order or order draft.
        /// </returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")]
        ExchangeObject ValidateOrderFields([HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, PostValues values, ServiceViewOptions options);

        /// <summary>
        /// Retrieves the output activity process data for a specific order and activity.
        /// </summary>
        /// <param name="orderId">The order ID.</param>
        /// <param name="activityId">The activity ID.</param>
        /// <returns>An instance of <see cref="OutputActivityProcessData"/> containing the output activity process data.</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        OutputActivityProcessData GetOutputActivityProcessData([HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")]  HiXObjectReference orderId, [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId);

        /// <summary>
        /// Retrieves a collection of locations for the workflow process.
        /// </summary>
        /// <param name="options">The options for retrieving locations.</param>
        /// <returns>An exchange collection containing the locations.</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        ExchangeCollection GetLocationsForWorkflow(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves a collection of departments for the workflow.
        /// </summary>
        /// <param name="options">The query options for retrieving departments.</param>
        /// <returns>An exchange collection containing the departments.</returns>
        [OperationContract]
        [return: HiXClassId("CSZISLIB_AANVAFD")]
        ExchangeCollection GetDepartmentsForWorkflow(ServiceQueryOptions options);
    }
}
