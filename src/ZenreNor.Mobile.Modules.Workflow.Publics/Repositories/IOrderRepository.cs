/*
 * Declares the order data-access contract for the workflow module. It covers creating, traversing
 * and committing orders, running global actions and transitions, loading lookup lists for order
 * fields, reading orders and reports, and probing server capabilities. Members come in two shapes:
 * Task-returning methods that yield a finished result, and methods that return an IServiceCaller
 * or IPager for the consumer to use itself. The interface extends IRepository and exposes two
 * events, one carrying an order and one with no payload. The Is...Supported checks all return
 * Task<bool>, so a caller can await a capability answer before choosing which member to use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Repositories
{
    /// <summary>
    /// Extending IRepository means any implementation can be passed wherever an IRepository is
    /// expected.
    /// </summary>
    public interface IOrderRepository : IRepository
    {
        /// <summary>
        /// Handlers receive the IOrder instance the implementation passes when raising it.
        /// </summary>
        event Action<IOrder> CommittedOrder;

        /// <summary>
        /// Has no arguments, so handlers learn only that the event fired and must fetch any order
        /// data themselves.
        /// </summary>
        event Action PlacedOrder;

        /// <summary>
        /// Declared public on the contract, so code outside the repository can invoke it directly.
        /// </summary>
        void OnPlacedOrder();

        /// <summary>
        /// The result is wrapped twice: await the Task to get the service caller, then use that
        /// caller to obtain the IWorkflowProcessData. View defaults to null.
        /// </summary>
        Task<IServiceCaller<IWorkflowProcessData>> GetCreateOrderAndRetrieveFirstStepServiceCaller(HiXObjectReference definitionId,
            HiXObjectReference objectsProviderId, HiXObjectReference linkedObjectId, string view = null);

        /// <summary>
        /// The context is optional and defaults to null.
        /// </summary>
        Task<IEnumerable<IOrder>> GetTransferOrdersAsync(ServiceCallContext context = null);

        Task<IOrder> CreateOrderAsync(IOrderDefinition definition, HiXObjectReference linkedObjectId);

        Task<IOrder> TraverseOrderAsync(IOrder order, bool useErrorHandling);

        Task<IOrder> CommitOrderAsync(IOrder order);

        Task<IEnumerable<IOrder>> GetRecentOrdersForPatientAsync();

        /// <summary>
        /// Returns the caller synchronously, unlike the Task-wrapped caller at the top; isNewOrder
        /// is passed in explicitly by the caller.
        /// </summary>
        IServiceCaller<IWorkflowOrderFields> GetWorkflowOrderFieldsServiceCaller(HiXObjectReference orderFieldsId, IWorkflow workflow,
            IContextFilter contextFilter, bool isNewOrder);

        /// <summary>
        /// Only the definitions and filter are required; the start date, view name and context all
        /// default to null.
        /// </summary>
        Task<IEnumerable<IOrder>> GetOrdersForPatientAsync(IEnumerable<IOrderDefinition> orderDefinitions, FilterSet filter,
            DateTime? dateFrom = null, string viewName = null, ServiceCallContext context = null);

        Task<IEnumerable<IObjectModel>> GetPhysiciansForDefinitionAsync(HiXObjectReference definitionId);

        /// <summary>
        /// This overload and the next differ only in the type of the global action id: a string
        /// here, a HiXObjectReference there.
        /// </summary>
        IServiceCaller<ObjectModel> DoGlobalAction(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime,
            string globalActionId);

        IServiceCaller<ObjectModel> DoGlobalAction(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime,
            HiXObjectReference globalActionId);

        /// <summary>
        /// Async counterpart without a repetition or start time; it returns an IOrder instead of a
        /// caller of ObjectModel.
        /// </summary>
        Task<IOrder> DoGlobalActionAsync(HiXObjectReference order, HiXObjectReference globalAction);

        Task<IOrder> DoGlobalActionAsync(HiXObjectReference order, string globalActionId);

        Task<bool> CanTryGlobalActionAsync();

        /// <summary>
        /// The caller passes its list of supported capabilities along with the transition.
        /// </summary>
        IServiceCaller<IWorkflowProcessData> GetDoTransitionServiceCaller(HiXObjectReference orderId, IFlowTransition transition,
            List<string> supportedCapabilities);

        /// <summary>
        /// Async-suffixed, but like the earlier Task-wrapped member it yields a caller rather than
        /// the order itself.
        /// </summary>
        Task<IServiceCaller<IOrderWithRepetition>> GetRepetitionOrderForStartMomentServiceCallerAsync(
            HiXObjectReference repetitionId, DateTime startDateTime);

        /// <summary>
        /// Synchronous conversion from a raw ExchangeObject into an IOrderWithRepetition, with no
        /// Task involved.
        /// </summary>
        IOrderWithRepetition CreateOrderFromExchangeObject(ExchangeObject dataSource);

        /// <summary>
        /// Returns a caller of bool rather than a Task&lt;bool&gt;, so the answer comes only once
        /// the caller is used.
        /// </summary>
        IServiceCaller<bool> NeedsSettingLinkedObjectForWorkflow(HiXObjectReference workflowId, HiXObjectReference settingId);

        IServiceCaller<IEnumerable<IObjectModel>> GetSettingLinkedObjectLookupForWorkflow(HiXObjectReference workflowId,
            HiXObjectReference settingId);

        Task<IObjectModel> GetSpecificPhysicianFromLookup(HiXObjectReference workflowId, HiXObjectReference specificItem,
            string view = null);

        Task<IObjectModel> GetSpecificRequestingDepartmentFromLookup(HiXObjectReference workflowId, HiXObjectReference specificItem,
            string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetPhysiciansLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetSearchablePhysiciansLookup(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetChargeOrganizationsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetRequestingDepartmentsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetLocationsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetRolesLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetRecipientsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        /// <summary>
        /// Keyed by workflow and activity, unlike the other lookups, which take a workflow and an
        /// optional view.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetPreparedRecipientsLookup(HiXObjectReference workflowId, HiXObjectReference activityId);

        IServiceCaller<IEnumerable<IObjectModel>> GetSearchablePreparedRecipientsLookup(HiXObjectReference workflowId,
            HiXObjectReference activityId);

        /// <summary>
        /// Parameter order differs from its siblings: the specific item comes first, then the
        /// workflow and activity.
        /// </summary>
        Task<IObjectModel> GetSpecificPreparedRecipientFromLookup(HiXObjectReference specificItem, HiXObjectReference workflowId,
            HiXObjectReference activityId);

        Task<bool> IsRecipientViewSupported();

        IServiceCaller<IEnumerable<IObjectModel>> GetPrioritiesLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetConsultSettingsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IEnumerable<IObjectModel>> GetRecurrencePatternsLookupForWorkflow(HiXObjectReference workflowId, string view = null);

        Task<IOrder> GetOrderAsync(HiXObjectReference orderId, string viewName);

        /// <summary>
        /// The next member has the same leading parameters and adds onlyPendingOrders, which
        /// defaults to false, plus a description search query.
        /// </summary>
        IServiceCaller<IEnumerable<IOrder>> GetOrdersServiceCaller(HiXCollectionReference orderDefinitionIds, FilterSet filter,
            DateTime? fromDate = null, string viewName = null);

        IServiceCaller<IEnumerable<IOrder>> GetOrderReportServiceCaller(HiXCollectionReference orderDefinitionIds, FilterSet filter,
            DateTime? from = null, bool onlyPendingOrders = false, string descriptionSearchQuery = "", string viewName = null);

        IServiceCaller<IWorkflow> GetPostWorkflowFieldsServiceCaller(HiXObjectReference workflowId, PostValues postValues);

        /// <summary>
        /// Results are keyed by HiXObjectReference; both the view and the capability list are
        /// optional.
        /// </summary>
        IServiceCaller<IWorkflowProcessData> GetContinueWorkflowServiceCaller(HiXObjectReference workflowProcessDataId,
            Dictionary<HiXObjectReference, PostValue> results, string view = null, List<string> supportedCapabilities = null);

        /// <summary>
        /// Same signature as the draft variant below; the two differ only in which operation they
        /// call.
        /// </summary>
        IServiceCaller<IWorkflow> GetFinalizeOrderServiceCaller(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IWorkflow> GetDraftOrderServiceCaller(HiXObjectReference workflowId, string view = null);

        IServiceCaller<IWorkflow> GetOrderFieldValuesServiceCaller(HiXObjectReference orderId, string view = null);

        IServiceCaller<IWorkflowNote> GetOrderNoteServiceCaller(HiXObjectReference workflowNoteId, string view = null);

        IServiceCaller<IWorkflowNote> GetPostWorkflowNoteServiceCaller(HiXObjectReference workflowNoteId, string noteText, string view = null);

        Task<IEnumerable<IReport>> GetMyReportsForContext(string orderReportType);

        IServiceCaller<IEnumerable<IOrder>> GetOrdersForPeerConsultationReportServiceCaller(IReport report, ObjectModel parameterObject,
            Dictionary<string, PostValue> filterValues, string viewName);

        IServiceCaller<IEnumerable<IObjectModel>> GetPeerConsultationReportInputValueLookupServiceCaller(IReport report,
            HiXObjectReference parameterObjectId, IUserReportValue inputValue);

        /// <summary>
        /// Unlike the peer consultation and patient report callers, this one yields IOrderTask
        /// items instead of IOrder.
        /// </summary>
        IServiceCaller<IEnumerable<IOrderTask>> GetTasksForMyTasksReportServiceCaller(IReport report, ObjectModel parameterObject,
            Dictionary<string, PostValue> filterValues, string viewName);

        IServiceCaller<IEnumerable<IObjectModel>> GetMyTasksReportInputValueLookupServiceCaller(IReport report,
            HiXObjectReference parameterObjectId, IUserReportValue inputValue);

        /// <summary>
        /// Takes the parameter object as a reference, where the two report callers above take an
        /// ObjectModel.
        /// </summary>
        IServiceCaller<IEnumerable<IOrder>> GetOrdersForPatientReportServiceCaller(IReport report, HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filterValues, string viewName);

        /// <summary>
        /// Returns an IPager instead of an IServiceCaller, so results arrive page by page;
        /// numberOfOrders is an enum from this module.
        /// </summary>
        IPager<IEnumerable<IOrder>> GetOrdersForOrdersPerPatientWidgetServiceCaller(HiXObjectReference linkedObjectId,
            HiXCollectionReference orderIds, HiXObjectReference reportId, bool filterLinkedObject, bool onlyMyTasks,
            HiXCollectionReference specialismIds, NumberOfOrders numberOfOrders);

        Task<bool> IsOrderDetailsViewSupported();

        Task<bool> IsOrderReportSupported();

        Task<bool> IsAvailableUserFlowTransitionsSupported();

        Task<bool> IsDynamicOrderProcessingSupported();

        Task<bool> IsLegacySearchForPhysiciansLookupSupported();

        Task<bool> IsLegacySearchForPreparedRecipientLookupSupported();

        Task<bool> OrderWorkflowUsingDraftsSupported();

        Task<bool> IsObjectsProviderSupported();

        /// <summary>
        /// The start date is nullable, so the lookup can be requested without one.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetDBCLookupForWorkflow(HiXObjectReference order, HiXObjectReference requestingPhysician,
            HiXObjectReference location, DateTime? startdate);

        Task<bool> IsDBCFieldSupported();

        /// <summary>
        /// Returns the raw ExchangeObject rather than a typed model, leaving interpretation to the
        /// caller.
        /// </summary>
        Task<ExchangeObject> ValidateOrderFields(HiXObjectReference orderId, PostValues postValues);

        /// <summary>
        /// Awaitable form of the reference-id DoGlobalAction overload; it returns the resulting
        /// IOrder instead of a caller.
        /// </summary>
        Task<IOrder> DoGlobalActionForRepetitionOrderAsync(HiXObjectReference orderId, HiXObjectReference repetionId, DateTime startDate,
            HiXObjectReference globalActionId);
    }
}
