/*
 * Declares the asynchronous service contract for creating, advancing, querying and finalizing
 * orders and order drafts, along with the lookups that supply candidate values for order fields.
 * Objects travel as typed references. HiXClassId attributes declare the class each reference is
 * expected to have, DisableHiXClassIdValidation switches that check off, and
 * HiXParameter(AllowNull = true) admits null. The signatures chain into a draft flow: the
 * CreateOrderDraft operations return a process-data object, the ContinueWorkflow variants take
 * that object's reference plus element results and return the next one, and the Finalize
 * operations take a draft reference. HiXPatientRequired states, per operation, whether a patient
 * context is needed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.PlatformServices.Workflow.Contracts
{
  /// <summary>
  /// The contract is published as IOrderService, and every OperationContract gives a Name without
  /// the Async suffix, so the names clients see come from these strings and not from the C#
  /// identifiers. Renaming a method leaves the contract unchanged. Changing a Name string, the
  /// contract Name or the namespace changes what clients must call.
  /// </summary>
  [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IOrderService")]
  public interface IOrderServiceAsync
  {
    /// <summary>
    /// Returns an OrderModel instead of an exchange object and needs no patient. The linked object
    /// may be of any class because its class-id check is disabled. Unlike the objects-provider
    /// draft variants, it carries no AllowNull marking.
    /// </summary>
    [OperationContract(Name = "CreateOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> CreateOrderAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);
    
    /// <summary>
    /// Starts the draft flow from an order definition and returns the first ORDERCOM_PROCDATA
    /// object. Its reference is the workflowProcessDataId that the ContinueWorkflow operations take
    /// next. A patient context is required.
    /// </summary>
    [OperationContract(Name = "CreateOrderDraftAndGetProcessData")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> CreateOrderDraftAndGetProcessDataAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Advances the workflow by one step. The process-data reference names the current state, and
    /// results maps each element reference to its posted value. The reply is again an
    /// ORDERCOM_PROCDATA object, so its reference can be passed to the next call.
    /// </summary>
    [OperationContract(Name = "ContinueWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> ContinueWorkflowAsync([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId,
      Dictionary<HiXObjectReference, PostValue> results, ServiceViewOptions options);
    
    /// <summary>
    /// Performs the same step as ContinueWorkflowAsync but also takes the list of capability
    /// strings the client supports, and that list may be null. Each version is a separately named
    /// operation, so changing one signature does not alter the others.
    /// </summary>
    [OperationContract(Name = "ContinueWorkflowV2")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> ContinueWorkflowV2Async([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId,
      Dictionary<HiXObjectReference, PostValue> results, [HiXParameter(AllowNull = true)] List<string> supportedClientCapabilities, ServiceViewOptions options);
    
    /// <summary>
    /// A third form of the step. Results are still keyed by element reference but carry
    /// ElementResultModel values instead of PostValue, which is the same dictionary shape that
    /// FinalizeOrderWithPostponedElementResultsAsync accepts.
    /// </summary>
    [OperationContract(Name = "ContinueWorkflowV3")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> ContinueWorkflowV3Async([HiXClassId("ORDERCOM_PROCDATA")] HiXObjectReference workflowProcessDataId,
      Dictionary<HiXObjectReference, ElementResultModel> results, [HiXParameter(AllowNull = true)] List<string> supportedClientCapabilities, ServiceViewOptions options);
    
    /// <summary>
    /// Works like CreateOrderDraftAndGetProcessDataAsync but ties the draft to a linked object of
    /// any class. Here the linked object carries no AllowNull marking, whereas the objects-provider
    /// variants below accept null for it.
    /// </summary>
    [OperationContract(Name = "CreateOrderDraftAndGetProcessDataWithLinkedObject")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Adds an optional objects provider of class SYSTEEM_OBJSPROVIDER next to the optional linked
    /// object, and both may be null. The result has the same class as the other draft-creation
    /// operations, so it fits the ContinueWorkflow operations.
    /// </summary>
    [OperationContract(Name = "CreateOrderDraftAndGetProcessDataWithObjectsProvider")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> CreateOrderDraftAndGetProcessDataWithObjectsProviderAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId,
      [HiXClassId("SYSTEEM_OBJSPROVIDER")] [HiXParameter(AllowNull = true)] HiXObjectReference objectsProviderId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Has the same parameter shape, nullability and return class as the objects-provider variant
    /// above. It differs only in its parameter names and in its published name, CreateOrderDraft.
    /// </summary>
    [OperationContract(Name = "CreateOrderDraft")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> CreateOrderDraftAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId,
      [HiXClassId("SYSTEEM_OBJSPROVIDER")] [HiXParameter(AllowNull = true)] HiXObjectReference objectsProviderId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId, ServiceViewOptions options);

    /// <summary>
    /// The CreateOrderAsync form without any linked object. It still returns an OrderModel and
    /// declares that no patient is required.
    /// </summary>
    [OperationContract(Name = "CreateOrderNoLinkedObject")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> CreateOrderNoLinkedObjectAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId);
    
    /// <summary>
    /// Starts from an environment-variable reference of class MAPPING_ENVVAR instead of an order
    /// definition. Its linked object and its return type mirror CreateOrderAsync.
    /// </summary>
    [OperationContract(Name = "CreateOrderForEnvironmentVariable")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> CreateOrderForEnvironmentVariableAsync([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation] HiXObjectReference linkedObjectId);
    
    /// <summary>
    /// Exchanges a whole OrderModel instead of references, so the client sends the full model and
    /// receives an OrderModel back. It has the same signature as TryTraverseOrderAsync.
    /// </summary>
    [OperationContract(Name = "TraverseOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> TraverseOrderAsync(OrderModel orderModel);
    
    /// <summary>
    /// Its signature is identical to TraverseOrderAsync, so callers tell the two apart only by the
    /// operation name.
    /// </summary>
    [OperationContract(Name = "TryTraverseOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> TryTraverseOrderAsync(OrderModel orderModel);
    
    /// <summary>
    /// Sends an OrderModel and returns one, and takes view options even though the result is a
    /// model rather than an exchange object.
    /// </summary>
    [OperationContract(Name = "PostOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> PostOrderAsync(OrderModel orderModel, ServiceViewOptions options);
    
    /// <summary>
    /// Fetches a finalized order by reference without a patient requirement. It is the only
    /// operation in this contract marked with ClientRegistryRegisterGetMethod.
    /// </summary>
    [OperationContract(Name = "GetOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeObject> GetOrderAsync([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId, ServiceViewOptions options);
    
    /// <summary>
    /// Drafts have their own class, ORDERCOM_ORDER_DFT, so an ORDERCOM_ORDER reference does not
    /// match the class declared here. Unlike GetOrderAsync, this operation requires a patient
    /// context.
    /// </summary>
    [OperationContract(Name = "GetOrderDraft")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ORDER_DFT")]
    Task<ExchangeObject> GetOrderDraftAsync([HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceViewOptions options);
    
    /// <summary>
    /// Takes the report type as a plain string and returns OVZGEN_OVZGEN report objects. Their
    /// references are the reportId input of the report and lookup operations below. No patient
    /// requirement is declared.
    /// </summary>
    [OperationContract(Name = "GetMyReportsForContext")]
    [return: HiXClassId("OVZGEN_OVZGEN")]
    Task<ExchangeCollection> GetMyReportsForContextAsync(string orderReportType, ServiceQueryOptions options);
    
    /// <summary>
    /// Runs a report. reportId selects the report, parameterObjectId is an optional object of any
    /// class, and filter maps names to posted values. Validation of the return class is disabled,
    /// so the rows may be of any class.
    /// </summary>
    [OperationContract(Name = "GetOrdersForPeerConsultationReport")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: DisableHiXClassIdValidation]
    Task<ExchangeCollection> GetOrdersForPeerConsultationReportAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
      Dictionary<string, PostValue> filter, ServiceQueryOptions options);
    
    /// <summary>
    /// Lookup for a single report input that is named by inputValueName. limitValues carries
    /// further values keyed by name, and the report and parameter arguments match those of the
    /// report operation above.
    /// </summary>
    [OperationContract(Name = "GetPeerConsultationReportInputValueLookup")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: DisableHiXClassIdValidation]
    Task<ExchangeCollection> GetPeerConsultationReportInputValueLookupAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, ServiceQueryOptions options);
    
    /// <summary>
    /// Declares ActiveContext instead of Yes or No for the patient requirement and returns tasks of
    /// class ORDERCOM_ACTIE. Its inputs follow the same report, parameter and filter pattern.
    /// </summary>
    [OperationContract(Name = "GetTasksForMyTasksReport")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.ActiveContext)]
    [return: HiXClassId("ORDERCOM_ACTIE")]
    Task<ExchangeCollection> GetTasksForMyTasksReportAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
      Dictionary<string, PostValue> filter, ServiceQueryOptions options);
    
    /// <summary>
    /// The lookup counterpart of the my-tasks report. It has no HiXPatientRequired attribute,
    /// whereas the peer consultation lookup requires a patient.
    /// </summary>
    [OperationContract(Name = "GetMyTasksReportInputValueLookup")]
    [return: DisableHiXClassIdValidation]
    Task<ExchangeCollection> GetMyTasksReportInputValueLookupAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, ServiceQueryOptions options);
    
    /// <summary>
    /// Here the optional object is named linkedObjectId, the results are ORDERCOM_ORDER, and no
    /// patient is required.
    /// </summary>
    [OperationContract(Name = "GetOrdersForPatientReport")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeCollection> GetOrdersForPatientReportAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, 
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId, 
      Dictionary<string, PostValue> filter, ServiceQueryOptions options);
    
    /// <summary>
    /// Every reference argument may be null. orderIds and specialismIds are collection references
    /// of classes ORDERCOM_ORDER and CSZISLIB_SPEC, and filterLinkedObject and onlyMyTasks are
    /// plain flags.
    /// </summary>
    [OperationContract(Name = "GetOrdersForOrdersPerPatientWidget")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeCollection> GetOrdersForOrdersPerPatientWidgetAsync(
      [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId, 
      [HiXClassId("ORDERCOM_ORDER")] [HiXParameter(AllowNull = true)] HiXCollectionReference orderIds, 
      [HiXClassId("OVZGEN_OVZGEN")] [HiXParameter(AllowNull = true)] HiXObjectReference reportId, 
      bool filterLinkedObject, 
      bool onlyMyTasks, 
      [HiXClassId("CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXCollectionReference specialismIds, ServiceQueryOptions options);
    
    /// <summary>
    /// Filters by a start date and a collection of order definitions, and that collection carries
    /// no AllowNull marking.
    /// </summary>
    [OperationContract(Name = "GetOrdersForPatient")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeCollection> GetOrdersForPatientAsync(System.DateTime dateFrom,
      [HiXClassId("ORDERCOM_ORDDEF")] HiXCollectionReference orderDefinitionIds, ServiceQueryOptions options);
    
    /// <summary>
    /// Extends GetOrdersForPatientAsync with a definition collection that may be null, an
    /// onlyPendingOrders flag and a free-text descriptionSearchQuery.
    /// </summary>
    [OperationContract(Name = "GetOrdersForPatientV2")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeCollection> GetOrdersForPatientV2Async(System.DateTime from, [HiXClassId("ORDERCOM_ORDDEF")]
      [HiXParameter(AllowNull = true)] HiXCollectionReference orderDefinitionIds, bool onlyPendingOrders, string descriptionSearchQuery,
      ServiceQueryOptions options);
    
    /// <summary>
    /// Takes only query options and returns ORDERCOM_ORDDEF references, which are the class the
    /// create operations expect as definitionId.
    /// </summary>
    [OperationContract(Name = "GetMyMobileOrderDefinitionsForAddingOrders")]
    [return: HiXClassId("ORDERCOM_ORDDEF")]
    Task<ExchangeCollection> GetMyMobileOrderDefinitionsForAddingOrdersAsync(ServiceQueryOptions options);
    
    /// <summary>
    /// Returns a single order definition and takes no input besides view options.
    /// </summary>
    [OperationContract(Name = "GetOrderDefinitionForWoundForm")]
    [return: HiXClassId("ORDERCOM_ORDDEF")]
    Task<ExchangeObject> GetOrderDefinitionForWoundFormAsync(ServiceViewOptions options);
    
    
    /// <summary>
    /// Applies one global action to a collection of orders and returns a collection of orders.
    /// HiXPatientRequired appears here without an explicit PatientRequired value.
    /// </summary>
    [OperationContract(Name = "DoGlobalAction")]
    [HiXPatientRequired]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeCollection> DoGlobalActionAsync([HiXClassId("ORDERCOM_ORDER")] HiXCollectionReference orderIds, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceQueryOptions options);
    
    /// <summary>
    /// Applies the action to a single order and, unlike DoGlobalActionAsync, returns process data
    /// whose reference fits the ContinueWorkflow operations. The capability list carries no
    /// AllowNull marking here, unlike in ContinueWorkflowV2Async.
    /// </summary>
    [OperationContract(Name = "DoGlobalActionV2")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> DoGlobalActionV2Async([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, List<string> supportedClientCapabilities, ServiceViewOptions options);
    
    /// <summary>
    /// Moves an order along a transition of class ORDERCOM_FLOWTRAN. Like DoGlobalActionV2Async, it
    /// takes a capability list and returns process data.
    /// </summary>
    [OperationContract(Name = "DoTransition")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> DoTransitionAsync([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId, [HiXClassId("ORDERCOM_FLOWTRAN")] HiXObjectReference transitionId, List<string> supportedClientCapabilities, ServiceViewOptions options);
    
    /// <summary>
    /// Unlike the lookups that follow, it is keyed by an order definition rather than by an order
    /// or draft.
    /// </summary>
    [OperationContract(Name = "GetPhysiciansForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_ARTS")]
    Task<ExchangeCollection> GetPhysiciansForWorkflowAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);
    
    /// <summary>
    /// The order parameter carries two HiXClassId attributes, as in every following lookup, so it
    /// accepts either a finalized order or a draft.
    /// </summary>
    [OperationContract(Name = "GetPhysiciansLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_ARTS")]
    Task<ExchangeCollection> GetPhysiciansLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// The searchable form of the physician lookup, which adds a free-text searchTerm.
    /// </summary>
    [OperationContract(Name = "GetSearchablePhysiciansLookup")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_ARTS")]
    Task<ExchangeCollection> GetSearchablePhysiciansLookupAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, string searchTerm, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns requesting departments of class CSZISLIB_AANVAFD for the given order or draft.
    /// </summary>
    [OperationContract(Name = "GetRequestingDepartmentsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_AANVAFD")]
    Task<ExchangeCollection> GetRequestingDepartmentsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);

    /// <summary>
    /// The optional physician and location references use the classes that the physician lookups
    /// and GetLocationsLookupForWorkflowAsync return. startDate is nullable.
    /// </summary>
    [OperationContract(Name = "GetDBCLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("EPISODE_DBCPER")]
    Task<ExchangeCollection> GetDBCLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, [HiXClassId("CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference physicianId, [HiXClassId("CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference locationId, System.DateTime? startDate, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns CSZISLIB_TBI objects for the given order or draft.
    /// </summary>
    [OperationContract(Name = "GetChargeOrganizationsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_TBI")]
    Task<ExchangeCollection> GetChargeOrganizationsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns CSZISLIB_LOCCODE, which is the class GetDBCLookupForWorkflowAsync accepts as
    /// locationId.
    /// </summary>
    [OperationContract(Name = "GetLocationsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_LOCCODE")]
    Task<ExchangeCollection> GetLocationsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns ORDERCOM_ROLLEN objects for the given order or draft.
    /// </summary>
    [OperationContract(Name = "GetRolesLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ROLLEN")]
    Task<ExchangeCollection> GetRolesLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns ORDERCOM_ONTV recipients, a different class from the prepared recipients below.
    /// </summary>
    [OperationContract(Name = "GetRecipientsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ONTV")]
    Task<ExchangeCollection> GetRecipientsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Also depends on an activity reference of class ORDERCOM_HANDELNG, so both the order and the
    /// activity must be given.
    /// </summary>
    [OperationContract(Name = "GetPreparedRecipientsLookup")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PREP_ONTV")]
    Task<ExchangeCollection> GetPreparedRecipientsLookupAsync(
      [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
      [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId, ServiceQueryOptions options);
    
    /// <summary>
    /// The searchable form of the prepared-recipient lookup, which adds a free-text searchTerm.
    /// </summary>
    [OperationContract(Name = "GetSearchablePreparedRecipientsLookup")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PREP_ONTV")]
    Task<ExchangeCollection> GetSearchablePreparedRecipientsLookupAsync(
      [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId,
      [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId, string searchTerm, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns ORDERCOM_PRIORITEIT objects for the given order or draft.
    /// </summary>
    [OperationContract(Name = "GetPrioritiesLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PRIORITEIT")]
    Task<ExchangeCollection> GetPrioritiesLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
   
    /// <summary>
    /// Returns CSZISLIB_CONSSET settings, whose references are the settingId input of the two
    /// setting-linked-object operations below.
    /// </summary>
    [OperationContract(Name = "GetConsultSettingsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("CSZISLIB_CONSSET")]
    Task<ExchangeCollection> GetConsultSettingsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns ORDERCOM_TKPATRNI objects for the given order or draft.
    /// </summary>
    [OperationContract(Name = "GetRecurrencePatternsLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_TKPATRNI")]
    Task<ExchangeCollection> GetRecurrencePatternsLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, ServiceQueryOptions options);
    
    /// <summary>
    /// Four return class attributes are declared, so each result may be of any of the four listed
    /// classes.
    /// </summary>
    [OperationContract(Name = "GetSettingLinkedObjectLookupForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("OPNAME_OPNAME")]
    [return: HiXClassId("OK_OKINFO")]
    [return: HiXClassId("SEH_SEHREG")]
    [return: HiXClassId("PREOP_SCREEN")]
    Task<ExchangeCollection> GetSettingLinkedObjectLookupForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, ServiceQueryOptions options);
    
    /// <summary>
    /// Returns a plain bool for the same order-and-setting pair that the lookup above takes.
    /// </summary>
    [OperationContract(Name = "NeedsSettingLinkedObjectForWorkflow")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    Task<bool> NeedsSettingLinkedObjectForWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId);
    
    /// <summary>
    /// Resolves a repetition of class ORDERCOM_HERHALING and a start moment to a single order.
    /// </summary>
    [OperationContract(Name = "GetRepetitionOrderForStartMoment")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeObject> GetRepetitionOrderForStartMomentAsync([HiXClassId("ORDERCOM_HERHALING")] HiXObjectReference repetitionId, System.DateTime startDateTime, ServiceViewOptions options);
    
    /// <summary>
    /// Takes the same order and global action pair as DoGlobalActionV2Async, but without a
    /// capability list. It returns an OrderModel and needs no patient.
    /// </summary>
    [OperationContract(Name = "TryGlobalAction")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> TryGlobalActionAsync([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference orderId, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceViewOptions options);
    
    /// <summary>
    /// Addresses the order through a repetition and a start moment, the same pair that
    /// GetRepetitionOrderForStartMomentAsync takes.
    /// </summary>
    [OperationContract(Name = "TryGlobalActionForRepetitionOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.No)]
    Task<OrderModel> TryGlobalActionForRepetitionOrderAsync([HiXClassId("ORDERCOM_HERHALING")] HiXObjectReference repetitionId, System.DateTime startDateTime, [HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, ServiceViewOptions options);
    
    /// <summary>
    /// Accepts either an order or a draft and may return either class. values holds the fields to
    /// write.
    /// </summary>
    [OperationContract(Name = "AddOrUpdateOrderFields")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    [return: HiXClassId("ORDERCOM_ORDER_DFT")]
    Task<ExchangeObject> AddOrUpdateOrderFieldsAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, PostValues values, ServiceViewOptions options);
    
    /// <summary>
    /// Takes only a draft reference and returns ORDERCOM_ORDER, so after this call the object is
    /// addressed by the order class instead of the draft class.
    /// </summary>
    [OperationContract(Name = "FinalizeOrder")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    Task<ExchangeObject> FinalizeOrderAsync([HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Returns process data instead of an order. elementsData has the same shape as the results of
    /// ContinueWorkflowV3Async.
    /// </summary>
    [OperationContract(Name = "FinalizeOrderWithPostponedElementResults")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> FinalizeOrderWithPostponedElementResultsAsync([HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, Dictionary<HiXObjectReference, ElementResultModel> elementsData, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Like the operation above but without element data, and it also returns process data.
    /// </summary>
    [OperationContract(Name = "FinalizeOrderWithPostponedElements")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_PROCDATA")]
    Task<ExchangeObject> FinalizeOrderWithPostponedElementsAsync([HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference draftOrderId, ServiceViewOptions viewOptions);

    /// <summary>
    /// Notes also have a draft class, and either class is accepted and returned. No patient
    /// requirement is declared.
    /// </summary>
    [OperationContract(Name = "GetOrderNote")]
    [return: HiXClassId("ORDERCOM_NOTITIE")]
    [return: HiXClassId("ORDERCOM_NOTITIE_DFT")]
    Task<ExchangeObject> GetOrderNoteAsync([HiXClassId("ORDERCOM_NOTITIE")] [HiXClassId("ORDERCOM_NOTITIE_DFT")] HiXObjectReference orderNoteId, ServiceViewOptions viewOptions);
    
    /// <summary>
    /// Takes the note text as a single string and accepts either note class.
    /// </summary>
    [OperationContract(Name = "UpdateOrderNote")]
    [return: HiXClassId("ORDERCOM_NOTITIE")]
    [return: HiXClassId("ORDERCOM_NOTITIE_DFT")]
    Task<ExchangeObject> UpdateOrderNoteAsync([HiXClassId("ORDERCOM_NOTITIE")] [HiXClassId("ORDERCOM_NOTITIE_DFT")] HiXObjectReference orderNoteId, string text, ServiceViewOptions options);
    
    /// <summary>
    /// Its signature matches AddOrUpdateOrderFieldsAsync, so only the operation name distinguishes
    /// the two.
    /// </summary>
    [OperationContract(Name = "ValidateOrderFields")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    [return: HiXClassId("ORDERCOM_ORDER")]
    [return: HiXClassId("ORDERCOM_ORDER_DFT")]
    Task<ExchangeObject> ValidateOrderFieldsAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, PostValues values, ServiceViewOptions options);

    /// <summary>
    /// Returns OutputActivityProcessData directly for an order or draft and an ORDERCOM_HANDELNG
    /// activity, and it takes no options.
    /// </summary>
    [OperationContract(Name = "GetOutputActivityProcessData")]
    [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
    Task<OutputActivityProcessData> GetOutputActivityProcessDataAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] HiXObjectReference orderId, [HiXClassId("ORDERCOM_HANDELNG")] HiXObjectReference activityId);
    
    /// <summary>
    /// Takes only query options and returns CSZISLIB_LOCCODE locations.
    /// </summary>
    [OperationContract(Name = "GetLocationsForWorkflow")]
    [return: HiXClassId("CSZISLIB_LOCCODE")]
    Task<ExchangeCollection> GetLocationsForWorkflowAsync(ServiceQueryOptions options);
    
    /// <summary>
    /// Takes only query options and returns CSZISLIB_AANVAFD departments, the same class as the
    /// requesting-department lookup.
    /// </summary>
    [OperationContract(Name = "GetDepartmentsForWorkflow")]
    [return: HiXClassId("CSZISLIB_AANVAFD")]
    Task<ExchangeCollection> GetDepartmentsForWorkflowAsync(ServiceQueryOptions options);
  }
}
