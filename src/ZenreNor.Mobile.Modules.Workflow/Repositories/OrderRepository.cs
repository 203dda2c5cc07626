/*
 * Wraps the workflow platform's order services for the mobile app. Most methods build a service
 * caller from a call definition through Factory and either return it unexecuted or run it and wrap
 * the result in an order or object model. The order lifecycle methods catch failures and report
 * them as null or as an Order whose LastErrorMessage is set, rather than throwing. Availability
 * probes (IsAvailableAsync, Versioner, VersionChecker) pick between newer and older service
 * definitions and report which platform features exist. Shared state is limited to a lazily cached
 * singleton and two events: CommittedOrder, raised after a successful commit, and PlacedOrder,
 * raised on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Extensions;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Legacy;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Widgets;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Repositories
{
    internal class OrderRepository : Repository, IOrderRepository
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first access to Instance fills it.
        /// </summary>
        private static OrderRepository _instance;
        /// <summary>
        /// Resolves the registered IOrderRepository through ServiceLocator.Default and casts it to
        /// this concrete class, so the registration must be an OrderRepository or the cast throws
        /// InvalidCastException. Later accesses return the cached object without resolving again.
        /// </summary>
        public static OrderRepository Instance => _instance ?? (_instance = (OrderRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>());

        /// <summary>
        /// Resolved from RepositoryService on every access rather than cached. The lookup callers
        /// below use it to turn each exchange object into its specific model.
        /// </summary>
        public ISystemRepository SystemRepository => RepositoryService.GetRepository<ISystemRepository>();

        #region Transfer order

        /// <summary>
        /// Compared by substring against a lower-cased description, so the constant must stay lower
        /// case for the match to work.
        /// </summary>
        private const string transferDescriptionPhrase = "overdracht";

        /// <summary>
        /// Returns an empty list without any order query when no transfer definitions match.
        /// Otherwise it queries the orders of the matching definitions with no filter and no date
        /// limit, using the recent orders view folder path and the caller's context.
        /// </summary>
        public async Task<IEnumerable<IOrder>> GetTransferOrdersAsync(ServiceCallContext context)
        {
            var transferOrderDefinitions = await GetTransferOrderDefinitions();

            return transferOrderDefinitions.Count == 0 ?
                new List<IOrder>() :
                await GetOrdersForPatientAsync(transferOrderDefinitions, null, null, ApplicationInfo.ApplicationViewFolder + "RecentOrdersView", context);
        }

        /// <summary>
        /// Loads every definition offered for adding an order, wraps each one in an OrderDefinition
        /// and keeps those whose description contains the transfer phrase. A null collection from
        /// the service gives an empty list, not null.
        /// </summary>
        private async Task<List<IOrderDefinition>> GetTransferOrderDefinitions()
        {
            var orderDefinitionList = new List<IOrderDefinition>();

            var exchangeCollection = (await RepositoryService.GetRepository<IOrderDefinitionRepository>().GetOrderDefinitionsForAddingServiceCaller().ExecuteAsync()).Result;
            if (exchangeCollection != null)
            {
                foreach (var item in exchangeCollection)
                {
                    var orderDefinition = new OrderDefinition(item);

                    // Lower-casing the description makes the match case-insensitive. A description
                    // that holds the phrase in capitals, or with text around it, still matches.
                    if (orderDefinition["Omschrijving"].Value.ToString().ToLower().Contains(transferDescriptionPhrase))
                    {
                        orderDefinitionList.Add(orderDefinition);
                    }
                }
            }

            return orderDefinitionList;
        }
        #endregion

        #region Lifecycle methods

        #region Create order

        /// <summary>
        /// Creates the order on the platform for this definition, linked to linkedObjectId. Any
        /// exception is swallowed and returned as an Order with no data and the exception message
        /// in LastErrorMessage, so callers must inspect LastErrorMessage rather than catch.
        /// </summary>
        public async Task<IOrder> CreateOrderAsync(IOrderDefinition definition, HiXObjectReference linkedObjectId)
        {
            try
            {
                var orderDefinitionId = definition.ObjectId;

                var serviceCaller = Factory.CreateServiceCaller(new CreateOrderServiceCallDefinition(orderDefinitionId, linkedObjectId));
                var orderData = (await serviceCaller.ExecuteAsync());
                return new Order(orderData);
            }
            catch (Exception ex)
            {
                var errorOrder = new Order(null)
                {
                    LastErrorMessage = ex.Message
                };
                return errorOrder;
            }
        }

        /// <summary>
        /// Prefers the definition that also takes an objects provider. If the platform does not
        /// offer it, the method falls back to the plain create-and-first-step definition, which
        /// drops objectsProviderId. The chosen caller is returned unexecuted.
        /// </summary>
        public async Task<IServiceCaller<IWorkflowProcessData>> GetCreateOrderAndRetrieveFirstStepServiceCaller(HiXObjectReference definitionId, HiXObjectReference objectsProviderId, HiXObjectReference linkedObjectId, string view = null)
        {
            var serviceCaller = Factory.CreateObjectServiceCaller<IWorkflowProcessData, WorkflowProcessData>(new CreateOrderDraftAndGetProcessDataWithObjectsProviderServiceCallDefinition(
                definitionId, objectsProviderId, linkedObjectId, view));

            return await serviceCaller.IsAvailableAsync() ?
                serviceCaller :
                Factory.CreateObjectServiceCaller<IWorkflowProcessData, WorkflowProcessData>(
                    new CreateOrderAndRetrieveFirstStepServiceCallDefinition(definitionId, linkedObjectId, view));
        }

        /// <summary>
        /// Only probes whether the try-traverse definition is available. The null order is never
        /// sent because the caller is never executed.
        /// </summary>
        internal async Task<bool> CanTraverseOrderWithErrorHandling()
        {
            return await Factory.CreateServiceCaller(new TryTraverseOrderServiceCallDefinition(null)).IsAvailableAsync();
        }

        #endregion

        #region Traverse Path

        /// <summary>
        /// Sends the order for traversal and, on success, replaces its DataSource in place and
        /// returns the same instance. A null response returns null and leaves the order unchanged.
        /// An exception records its message on the passed order and returns null, so the caller
        /// reads the error from its own reference.
        /// </summary>
        public async Task<IOrder> TraverseOrderAsync(IOrder order, bool useErrorHandling)
        {
            try
            {
                // The order is cast to the concrete Order type here and below, so an IOrder of any
                // other type fails on this cast.
                var serviceCall = Factory.CreateServiceCaller(new TraverseOrderServiceCallDefinition((Order)order));
                var odm = (await serviceCall.ExecuteAsync());
                if (odm == null)
                {
                    return null;
                }

                ((Order)order).DataSource = odm;
                // Runs after the DataSource update so the check sees the traversed steps. With
                // useErrorHandling set, an order with unsupported steps is still returned, but
                // LastErrorMessage carries the warning.
                if (useErrorHandling && ((Order)order).ContainsUnsupportedSteps())
                {
                    ((Order)order).LastErrorMessage = Strings.OrderDefinitionContainsUnsupportedElements;
                }

                return order;
            }
            catch (Exception ex)
            {
                ((Order)order).LastErrorMessage = ex.Message;
                return null;
            }
        }
        #endregion

        #region Commit order

        /// <summary>
        /// Posts the order. A non-null response becomes the order's new DataSource, CommittedOrder
        /// fires, and the same instance is returned. A null response returns null without raising
        /// the event, and an exception stores its message on the passed order and returns null.
        /// </summary>
        public async Task<IOrder> CommitOrderAsync(IOrder order)
        {
            try
            {
                var serviceCall = Factory.CreateServiceCaller(new PostOrderServiceCallDefinition((Order)order));
                var odm = await serviceCall.ExecuteAsync();
                if (odm != null)
                {
                    ((Order)order).DataSource = odm;
                    // Raised after DataSource is replaced, so subscribers see the committed data.
                    CommittedOrder?.Invoke(order);
                    return order;
                }
                return null;
            }
            catch (Exception ex)
            {
                ((Order)order).LastErrorMessage = ex.Message;
                return null;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Uses every known order definition and a start date of midnight seven days back. Run on
        /// the 10th of a month, dateFrom is the 3rd at 00:00. No filter and the default view are
        /// used.
        /// </summary>
        public async Task<IEnumerable<IOrder>> GetRecentOrdersForPatientAsync()
        {
            var orderDefinitionRepository = RepositoryService.GetRepository<IOrderDefinitionRepository>();
            // The definitions come from the definition repository. GetOrdersForPatientAsync
            // returns an empty list when there are none.
            var orderDefinitions = await orderDefinitionRepository.GetOrderDefinitionsAsync();

            var dateFrom = DateTime.Today.AddDays(-7);
            return await GetOrdersForPatientAsync(orderDefinitions, null, dateFrom);
        }

        /// <summary>
        /// An empty definition list returns an empty list without a service call. Otherwise all
        /// definition ids are gathered into one collection reference and a single GetOrders call is
        /// executed, and its Result is returned.
        /// </summary>
        public async Task<IEnumerable<IOrder>> GetOrdersForPatientAsync(IEnumerable<IOrderDefinition> orderDefinitions, FilterSet filter, DateTime? dateFrom = null, string viewName = null, ServiceCallContext context = null)
        {
            if (!orderDefinitions.Any())
            {
                return new List<IOrder>();
            }

            // The collection reference is typed with the order definition class id, so only
            // definition ids belong in it.
            var orderIds = new HiXCollectionReference(WorkflowContractConstants.OrderDefinition.ClassId);
            orderIds.AddRange(orderDefinitions.Select(d => d.ObjectId));
            var caller = GetOrdersServiceCaller(orderIds, filter, dateFrom, viewName);
            // The context is replaced only when one is given. Otherwise the caller keeps whatever
            // context the factory assigned.
            if (context != null)
            {
                caller.Context = context;
            }

            return (await caller.ExecuteAsync()).Result;
        }

        /// <summary>
        /// Executes the system repository's input-context physicians caller and returns its result
        /// collection.
        /// </summary>
        public async Task<IEnumerable<IObjectModel>> GetPhysiciansForDefinitionAsync(HiXObjectReference definitionId)
        {
            return (await RepositoryService.GetRepository<ISystemRepository>().GetInputContextPhysiciansServiceCaller().ExecuteAsync()).Result;
        }

        /// <summary>
        /// Returns an unexecuted caller. Each exchange object in its result is mapped through
        /// SystemRepository to its specific model type.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetPhysiciansLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetPhysiciansLookupServiceCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Same mapping as the physicians lookup, but built on the searchable lookup definition.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetSearchablePhysiciansLookup(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetSearchablePhysiciansLookupServiceCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Looks up a single physician by reference. It yields null when the service is
        /// unavailable, the call did not execute, or no usable first item came back.
        /// </summary>
        public async Task<IObjectModel> GetSpecificPhysicianFromLookup(HiXObjectReference workflowId, HiXObjectReference specificItem, string view = null)
        {
            var definition = new GetSpecificPhysicianFromLookupServiceCallDefinition(workflowId, specificItem, view);
            var caller = Factory.CreateServiceCaller(definition);

            return await GetSpecificItemFromCollectionServiceCaller(caller);
        }

        /// <summary>
        /// Same flow as the physician lookup, for a requesting department.
        /// </summary>
        public async Task<IObjectModel> GetSpecificRequestingDepartmentFromLookup(HiXObjectReference workflowId, HiXObjectReference specificItem, string view = null)
        {
            var definition = new GetSpecificRequestingDepartmentFromLookup(workflowId, specificItem, view);
            var caller = Factory.CreateServiceCaller(definition);

            return await GetSpecificItemFromCollectionServiceCaller(caller);
        }

        /// <summary>
        /// Shared by the specific-item lookups. Only the first returned element counts and any
        /// others are ignored. The result is null when the service is unavailable, the call did not
        /// execute, the collection is empty, or the first item's ObjectId is null or void.
        /// </summary>
        private async Task<IObjectModel> GetSpecificItemFromCollectionServiceCaller(IServiceCaller<ExchangeCollection> caller)
        {
            if (await caller.IsAvailableAsync())
            {
                var result = await caller.ExecuteAsync();
                if (result.DidExecute)
                {
                    var firstExchangeObject = result.Result.FirstOrDefault();
                    // The property pattern matches only a non-null object whose ObjectId is
                    // non-null with IsVoid false. A void reference therefore counts as not found.
                    if (firstExchangeObject is { ObjectId: { IsVoid: false } })
                    {
                        return SystemRepository.GetSpecificModelForExchangeObject(firstExchangeObject);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a <see cref="IServiceCaller{TResult}"/> for the <see cref="IWorkflowProcessData"/>, called with the do transition logic and 
        /// when necessary an empty execute global action is used to execute call the platform service.
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="transition"></param>
        /// <param name="supportedCapabilities"></param>
        /// <returns>Created </returns>
        public IServiceCaller<IWorkflowProcessData> GetDoTransitionServiceCaller(HiXObjectReference orderId, IFlowTransition transition, List<string> supportedCapabilities)
        {
            // A transition with a GlobalActionCode goes through the global action route, and the
            // code becomes the object id of an OrderGlobalAction reference. Otherwise the
            // transition's ObjectId is used, and a null transition passes a null transition id.
            if (!String.IsNullOrEmpty(transition?.GlobalActionCode))
            {
                return GetDoGlobalActionV2ServiceCaller(orderId, new HiXObjectReference(WorkflowContractConstants.OrderGlobalAction.ClassId, transition.GlobalActionCode), supportedCapabilities);
            }

            return GetDoTransitionServiceCaller(orderId, transition?.ObjectId, supportedCapabilities);
        }

        /// <summary>
        /// Builds the plain transition caller. IsDynamicOrderProcessingSupported also calls it with
        /// a null transition id, only to probe availability.
        /// </summary>
        private IServiceCaller<IWorkflowProcessData> GetDoTransitionServiceCaller(HiXObjectReference orderId, HiXObjectReference transitionId, List<string> supportedCapabilities)
        {
            return Factory.CreateObjectServiceCaller<IWorkflowProcessData, WorkflowProcessData>(
                new DoTransitionServiceCallDefinition(orderId, transitionId, supportedCapabilities)
            );
        }

        /// <summary>
        /// Also used by IsDynamicOrderProcessingSupported with an order reference and a global
        /// action reference that carry only a class id, to probe availability.
        /// </summary>
        private IServiceCaller<IWorkflowProcessData> GetDoGlobalActionV2ServiceCaller(HiXObjectReference orderId, HiXObjectReference globalActionId, List<string> supportedCapabilities)
        {
            return Factory.CreateObjectServiceCaller<IWorkflowProcessData, WorkflowProcessData>(
                new DoGlobalActionUsingWorkflowProcessDataServiceCallDefinition(orderId, globalActionId, supportedCapabilities)
            );
        }

        /// <summary>
        /// Uses the repetition-aware definition when the order id is virtual and a repetition is
        /// given. Otherwise it uses the plain try-global-action definition on the order id. Both
        /// paths end in the private DoGlobalActionAsync, so every failure comes back as an Order
        /// with LastErrorMessage.
        /// </summary>
        public async Task<IOrder> DoGlobalActionForRepetitionOrderAsync(HiXObjectReference orderId, HiXObjectReference repetionId, DateTime startDate, HiXObjectReference globalActionId)
        {
            IServiceCaller<OrderModel> callerOrder;
            /*
             * Note: orderId is not set when a repetition beyond the next repetition has been selected, but the repetition order is only suppoted for templates containing a repetition-step. 
             * The repetition-step is only present in templates supporting the shared-repetition-order.
             * The repetition must be set.
             */

            if (orderId.IsVirtual() && repetionId != null)
            {
                // The Versioner takes the newer repetition definition first and the older one
                // second, and picks whichever the order service supports.
                var versioner = Versioner.For<IOrderServiceAsync, OrderModel>(
                        new TryGlobalActionForRepetitionOrderServiceCallDefinition(orderId, repetionId, startDate, globalActionId),
                        new TryGlobalActionForRepetitionOrderOldServiceCallDefinition(orderId, repetionId, startDate, globalActionId));

                callerOrder = Factory.CreateServiceCaller(versioner);
            }
            else
            {
                callerOrder = Factory.CreateServiceCaller(new TryGlobalActionServiceCallDefinition(orderId, globalActionId));
            }

            return await DoGlobalActionAsync(callerOrder, globalActionId);
        }

        /// <summary>
        /// Turns the action code string into an OrderGlobalAction reference before delegating.
        /// </summary>
        public Task<IOrder> DoGlobalActionAsync(HiXObjectReference order, string globalActionId)
        {
            return DoGlobalActionAsync(order, new HiXObjectReference(WorkflowContractConstants.OrderGlobalAction.ClassId, globalActionId));
        }

        /// <summary>
        /// Always uses the plain try-global-action definition, with no repetition handling.
        /// </summary>
        public async Task<IOrder> DoGlobalActionAsync(HiXObjectReference orderId, HiXObjectReference globalActionId)
        {
            var serviceCaller = Factory.CreateServiceCaller(new TryGlobalActionServiceCallDefinition(orderId, globalActionId));
            return await DoGlobalActionAsync(serviceCaller, globalActionId);
        }

        /// <summary>
        /// Never throws to its caller. An unavailable service, a null result and an exception each
        /// produce an empty Order carrying a message, and only a non-null result is wrapped as a
        /// real Order.
        /// </summary>
        private async Task<IOrder> DoGlobalActionAsync(IServiceCaller<OrderModel> serviceCaller, HiXObjectReference globalActionId)
        {
            try
            {
                if (!await serviceCaller.IsAvailableAsync())
                {
                    return new Order()
                    {
                        LastErrorMessage = ResourceService.GetResource("Workflow", "ServiceMethodNotAvailable"),
                    };
                }

                var dsm = (await serviceCaller.ExecuteAsync());
                if (dsm == null)
                {
                    // The resource is formatted with the first object id of the global action
                    // reference. A message with a {0} placeholder therefore shows the action code.
                    var resource = ResourceService.GetResource("Workflow", "ErrorExecutingGlobalAction");
                    return new Order()
                    {
                        LastErrorMessage = String.Format(resource, globalActionId.ObjectIds[0]),
                    };
                }

                return new Order(dsm);
            }
            catch (Exception ex)
            {
                return new Order()
                {
                    LastErrorMessage = ex.Message,
                };
            }
        }

        /// <summary>
        /// Availability probe only: the null order and action are never sent.
        /// </summary>
        public async Task<bool> CanTryGlobalActionAsync()
        {
            return await Factory.CreateServiceCaller(new TryGlobalActionServiceCallDefinition(null, null)).IsAvailableAsync();
        }

        /// <summary>
        /// String overload that wraps the code in an OrderGlobalAction reference.
        /// </summary>
        public IServiceCaller<ObjectModel> DoGlobalAction(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime, string globalActionId)
        {
            return DoGlobalAction(orderId, repetitionId, startDateTime, new HiXObjectReference(WorkflowContractConstants.OrderGlobalAction.ClassId, globalActionId));
        }

        /// <summary>
        /// Returns an unexecuted caller that produces a plain ObjectModel. Unlike
        /// DoGlobalActionAsync, there is no availability check or error wrapping, so the caller
        /// handles both.
        /// </summary>
        public IServiceCaller<ObjectModel> DoGlobalAction(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime, HiXObjectReference globalActionId)
        {
            var serviceCallDefinition = new GlobalActionServiceCallDefinition(orderId, repetitionId, startDateTime, globalActionId);

            return Factory.CreateObjectServiceCaller<ObjectModel>(serviceCallDefinition);
        }

        /// <summary>
        /// Gets the service caller to get the order of series for a specific repetition. It's not possible to return the
        /// OrderModel directly, because there is no Mobile class for a repetition order which is extended with the OrderModel (+FollowingSteps)
        /// </summary>
        public async Task<IServiceCaller<IOrderWithRepetition>> GetRepetitionOrderForStartMomentServiceCallerAsync(HiXObjectReference repetitionId, DateTime startDateTime)
        {
            var serviceCallDefinition = new GetRepetitionOrderForStartMomentServiceCallDefinition(repetitionId, startDateTime);
            var serviceCaller = Factory.CreateObjectServiceCaller<IOrderWithRepetition, OrderWithRepetition>(serviceCallDefinition);

            // Returns null instead of a caller when the platform lacks this definition, so callers
            // must null-check before executing.
            return await serviceCaller.IsAvailableAsync() ? serviceCaller : null;
        }

        /// <summary>
        /// Wraps an exchange object that is already loaded, with no service call.
        /// </summary>
        public IOrderWithRepetition CreateOrderFromExchangeObject(ExchangeObject dataSource)
        {
            return new OrderWithRepetition(dataSource);
        }

        /// <summary>
        /// The result mapper passes workflow, contextFilter and isNewOrder into each
        /// WorkflowOrderFields it builds from the returned exchange object.
        /// </summary>
        public IServiceCaller<IWorkflowOrderFields> GetWorkflowOrderFieldsServiceCaller(HiXObjectReference orderFieldsId, IWorkflow workflow, IContextFilter contextFilter, bool isNewOrder)
        {
            return Factory.CreateObjectServiceCaller<IWorkflowOrderFields>(
                    new WorkflowOrderFieldsServiceCallDefinition(orderFieldsId),
                    eo => new WorkflowOrderFields(eo, workflow, contextFilter, isNewOrder)
                );
        }

        /// <summary>
        /// Unexecuted lookup caller whose items are mapped through SystemRepository to specific
        /// models.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRequestingDepartmentsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetRequestingDepartmentsLookupForWorkflowServiceCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Same pattern as the other workflow lookups, for charge organizations.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetChargeOrganizationsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetChargeOrganizationsLookupForWorkflowServiceCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Same pattern again, for locations.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetLocationsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetLocationsLookupForWorkflowServiceCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Roles are built directly as Role models rather than mapped through SystemRepository.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRolesLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, Role>(new GetRolesLookupForWorkflowServiceCallDefinition(workflowId, view));
        }

        /// <summary>
        /// Recipients are built directly as Recipient models.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRecipientsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, Recipient>(new GetRecipientsLookupForWorkflowServiceCallDefinition(workflowId, view));
        }

        /// <summary>
        /// Prepared recipients are scoped to both a workflow and an activity, and built as
        /// PreparedRecipient models.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetPreparedRecipientsLookup(HiXObjectReference workflowId, HiXObjectReference activityId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, PreparedRecipient>(
                new GetPreparedRecipientsLookupServiceCallDefinition(workflowId, activityId));
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetSearchablePreparedRecipientsLookup(HiXObjectReference workflowId, HiXObjectReference activityId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, PreparedRecipient>(
                new GetSearchablePreparedRecipientsLookupServiceCallDefinition(workflowId, activityId));
        }

        /// <summary>
        /// Availability probe with null ids; the call is never executed.
        /// </summary>
        public async Task<bool> IsRecipientViewSupported()
        {
            var definition = new GetPreparedRecipientsLookupServiceCallDefinition(null, null);
            return await Factory.CreateCollectionServiceCaller<IPreparedRecipient, PreparedRecipient>(definition).IsAvailableAsync();
        }

        /// <summary>
        /// Same availability, executed and first-item checks as
        /// GetSpecificItemFromCollectionServiceCaller. Because this caller already builds
        /// PreparedRecipient models, the first item is returned as it is, without remapping.
        /// </summary>
        public async Task<IObjectModel> GetSpecificPreparedRecipientFromLookup(HiXObjectReference specificItem, HiXObjectReference workflowId, HiXObjectReference activityId)
        {
            var caller = Factory.CreateCollectionServiceCaller<IPreparedRecipient, PreparedRecipient>(
                new GetSpecificPreparedRecipientFromLookupServiceCallDefinition(specificItem, workflowId, activityId));
            if (await caller.IsAvailableAsync())
            {
                var result = await caller.ExecuteAsync();
                if (result.DidExecute)
                {
                    var firstExchangeObject = result.Result.FirstOrDefault();
                    if (firstExchangeObject is { ObjectId: { IsVoid: false } })
                    {
                        return firstExchangeObject;
                    }
                }
            }

            return null;
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetPrioritiesLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, Priority>(new GetPrioritiesLookupForWorkflowServiceCallDefinition(workflowId, view));
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetConsultSettingsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            return Factory.CreateCollectionServiceCaller(
                new GetConsultSettingsLookupForWorkflowCallDefinition(workflowId, view),
                obj => SystemRepository.GetSpecificModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Each returned object is mapped by the billing DBC repository, which is resolved from
        /// RepositoryService for every object.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetDBCLookupForWorkflow(HiXObjectReference order, HiXObjectReference requestingPhysician, HiXObjectReference location, DateTime? startdate)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel>(
                new GetDBCLookupForWorkflowServiceCaller(order, requestingPhysician, location, startdate),
                obj => RepositoryService.GetRepository<IBillingDBCRepository>().GetDBCModelForExchangeObject(obj)
            );
        }

        /// <summary>
        /// Probe with all arguments null; the caller is never executed.
        /// </summary>
        public async Task<bool> IsDBCFieldSupported()
        {
            return await GetDBCLookupForWorkflow(null, null, null, null).IsAvailableAsync();
        }

        /// <summary>
        /// Returns null when the validation service is unavailable. Otherwise it returns the raw
        /// exchange object from validating the posted values.
        /// </summary>
        public async Task<ExchangeObject> ValidateOrderFields(HiXObjectReference orderId, PostValues postValues)
        {
            var caller = Factory.CreateServiceCaller(new ValidateOrderServiceCallDefinition(orderId, postValues));
            return await caller.IsAvailableAsync() ? await caller.ExecuteAsync() : null;
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetRecurrencePatternsLookupForWorkflow(HiXObjectReference workflowId, string view = null)
        {
            // Items are built as RecurrencePatternDefinition models.
            return Factory.CreateCollectionServiceCaller<IObjectModel, RecurrencePatternDefinition>(new GetRecurrencePatternsLookupForWorkflowServiceCallDefinition(workflowId, view));
        }

        /// <summary>
        /// Returns an unexecuted caller whose result is a bool.
        /// </summary>
        public IServiceCaller<bool> NeedsSettingLinkedObjectForWorkflow(HiXObjectReference workflowId, HiXObjectReference settingId)
        {
            return Factory.CreateServiceCaller(new NeedsSettingLinkedObjectForWorkflowServiceCallDefinition(workflowId, settingId));
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetSettingLinkedObjectLookupForWorkflow(HiXObjectReference workflowId, HiXObjectReference settingId)
        {
            // Items are built as SettingLinkedObject models.
            return Factory.CreateCollectionServiceCaller<IObjectModel, SettingLinkedObject>(new GetSettingLinkedObjectLookupForWorkflowServiceCallDefinition(workflowId, settingId));
        }

        #region Event handling

        /// <summary>
        /// Raised in this class only by CommitOrderAsync, after a successful post.
        /// </summary>
        public event Action<IOrder> CommittedOrder;

        /// <summary>
        /// Raised only when a consumer calls OnPlacedOrder; no method here raises it by itself.
        /// </summary>
        public event Action PlacedOrder;

        public void OnPlacedOrder()
        {
            PlacedOrder?.Invoke();
        }

        #endregion

        /// <summary>
        /// Executes at once with no availability check and returns the result as a ReadOnlyOrder
        /// through IOrder.
        /// </summary>
        public async Task<IOrder> GetOrderAsync(HiXObjectReference orderId, string viewName)
        {
            var caller = Factory.CreateObjectServiceCaller<IOrder, ReadOnlyOrder>(new GetOrderServiceCallDefinition(orderId, viewName));
            return (await caller.ExecuteAsync()).Result;
        }

        // Note: requires view.
        public IServiceCaller<IEnumerable<IOrder>> GetOrdersServiceCaller(HiXCollectionReference orderDefinitionIds, FilterSet filter, DateTime? fromDate = null, string viewName = null)
        {
            // Result items are built as ReadOnlyOrder models.
            return Factory.CreateCollectionServiceCaller<IOrder, ReadOnlyOrder>(new GetOrdersServiceCallDefinition(filter, orderDefinitionIds, fromDate, viewName));
        }
        #region Deprecated

        /// <summary>
        /// Adds a pending-only flag and a description search to the plain orders query, and builds
        /// results as ReadOnlyOrder. IsOrderReportSupported probes this caller.
        /// </summary>
        public IServiceCaller<IEnumerable<IOrder>> GetOrderReportServiceCaller(
            HiXCollectionReference orderDefinitionIds,
            FilterSet filter,
            DateTime? from = null,
            bool onlyPendingOrders = false,
            string descriptionSearchQuery = "",
            string viewName = null)
        {
            return Factory.CreateCollectionServiceCaller<IOrder, ReadOnlyOrder>(new GetOrderReportServiceCallDefinition(filter, orderDefinitionIds, from, onlyPendingOrders, descriptionSearchQuery, viewName));
        }
        #endregion

        public IServiceCaller<IWorkflow> GetPostWorkflowFieldsServiceCaller(HiXObjectReference workflowId, PostValues postValues)
        {
            // Posts the field values and maps the response into a Workflow model.
            return Factory.CreateObjectServiceCaller<IWorkflow, Models.Workflow>(new PostWorkflowFieldsServiceCallDefinition(workflowId, postValues));
        }

        /// <summary>
        /// The Versioner tries the capabilities definition first and falls back to the legacy one.
        /// The legacy definition receives the view but no capabilities, and the newer one receives
        /// capabilities but no view, so which argument is ignored depends on the platform version.
        /// </summary>
        public IServiceCaller<IWorkflowProcessData> GetContinueWorkflowServiceCaller(HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, PostValue> results, string view = null, List<string> supportedCapabilities = null)
        {
            var legacyServiceCall = new ContinueWorkflowServiceCallDefinition(workflowProcessDataId, results, view);
            var serviceCall = new ContinueWorkflowWithCapabilitiesServiceCallDefinition(workflowProcessDataId, results, supportedCapabilities);
            var versioner = Versioner.For<IOrderServiceAsync, ExchangeObject>(serviceCall, legacyServiceCall);
            return Factory.CreateObjectServiceCaller<IWorkflowProcessData, WorkflowProcessData>(versioner);
        }

        public IServiceCaller<IWorkflow> GetFinalizeOrderServiceCaller(HiXObjectReference workflowId, string view = null)
        {
            // Returns an unexecuted caller mapping the response into a Workflow model.
            return Factory.CreateObjectServiceCaller<IWorkflow, Models.Workflow>(new FinalizeOrderServiceCallDefinition(workflowId, view));
        }

        public IServiceCaller<IWorkflow> GetDraftOrderServiceCaller(HiXObjectReference workflowId, string view = null)
        {
            // Same mapping, built on the draft order definition.
            return Factory.CreateObjectServiceCaller<IWorkflow, Models.Workflow>(new GetDraftOrderServiceCallDefinition(workflowId, view));
        }

        /// <summary>
        /// Get the <see cref="IServiceCaller{T}"/> for <see cref="IWorkflow"/> for existing orders. 
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public IServiceCaller<IWorkflow> GetOrderFieldValuesServiceCaller(HiXObjectReference orderId, string view = null)
        {
            // Maps the response of the order fields definition into a Workflow model.
            return Factory.CreateObjectServiceCaller<IWorkflow, Models.Workflow>(new GetOrderFieldsServiceCallDefinition(orderId, view));
        }

        public IServiceCaller<IWorkflowNote> GetOrderNoteServiceCaller(HiXObjectReference workflowNoteId, string view = null)
        {
            // The note's class id selects the order type. A regular order note gives null, a draft
            // note gives "DraftOrderNote", and any other class throws ArgumentException before a
            // caller is created.
            var orderType = workflowNoteId.ClassId switch
            {
                WorkflowContractConstants.OrderNote.ClassId => null,
                WorkflowContractConstants.OrderNote.DraftClassId => "DraftOrderNote",
                _ => throw new ArgumentException("ClassId unsupported", nameof(workflowNoteId)),
            };
            return Factory.CreateObjectServiceCaller<IWorkflowNote, WorkflowNote>(new GetOrderNoteServiceCallDefinition(workflowNoteId, orderType, view));
        }

        public IServiceCaller<IWorkflowNote> GetPostWorkflowNoteServiceCaller(HiXObjectReference workflowNoteId, string noteText, string view = null)
        {
            // Sends the note text and maps the response into a WorkflowNote.
            return Factory.CreateObjectServiceCaller<IWorkflowNote, WorkflowNote>(new PostWorkflowNoteServiceCallDefinition(workflowNoteId, noteText, view));
        }

        /// <summary>
        /// Each result is mapped with ObjectModel.For and cast with as, so an object that is not an
        /// IReport becomes a null entry. An unavailable service yields an empty list instead of a
        /// call.
        /// </summary>
        public async Task<IEnumerable<IReport>> GetMyReportsForContext(string orderReportType)
        {
            var definition = new GetMyReportsForContextServiceCallDefinition(orderReportType);
            var serviceCaller = Factory.CreateCollectionServiceCaller<IReport>(definition, obj => ObjectModel.For(obj) as IReport);

            return await serviceCaller.IsAvailableAsync() ? (await serviceCaller.ExecuteAsync()).Result : new List<IReport>();
        }

        public IServiceCaller<IEnumerable<IOrder>> GetOrdersForPeerConsultationReportServiceCaller(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues, string viewName)
        {
            // Builds orders from a report using its parameter object, filter values and view, as
            // ReadOnlyOrder models.
            var definition = new GetOrdersForPeerConsultationReportServiceCallDefinition(report, parameterObject, filterValues, viewName);
            return Factory.CreateCollectionServiceCaller<IOrder, ReadOnlyOrder>(definition);
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetPeerConsultationReportInputValueLookupServiceCaller(IReport report, HiXObjectReference parameterObjectId, IUserReportValue inputValue)
        {
            // Lookup values for one report input, built as ObjectModel.
            var definition = new GetPeerConsultationReportInputValueLookupServiceCallDefinition(report, parameterObjectId, inputValue);
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(definition);
        }

        public IServiceCaller<IEnumerable<IOrderTask>> GetTasksForMyTasksReportServiceCaller(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues, string viewName)
        {
            // Tasks from the report are built as OrderTask models.
            var definition = new GetTasksForMyTasksReportServiceCallDefinition(report, parameterObject, filterValues, viewName);
            return Factory.CreateCollectionServiceCaller<IOrderTask, OrderTask>(definition);
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetMyTasksReportInputValueLookupServiceCaller(IReport report, HiXObjectReference parameterObjectId, IUserReportValue inputValue)
        {
            // Lookup values for one input of the tasks report, built as ObjectModel.
            var definition = new GetMyTasksReportInputValueLookupServiceCallDefinition(report, parameterObjectId, inputValue);
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(definition);
        }

        public IServiceCaller<IEnumerable<IOrder>> GetOrdersForPatientReportServiceCaller(IReport report, HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filterValues, string viewName)
        {
            var definition = new GetOrdersForPatientReportServiceCallDefinition(report, parameterObjectId, filterValues, viewName);
            // Orders from the patient report are built as ReadOnlyOrder models.
            return Factory.CreateCollectionServiceCaller<IOrder, ReadOnlyOrder>(definition);
        }

        public IPager<IEnumerable<IOrder>> GetOrdersForOrdersPerPatientWidgetServiceCaller(HiXObjectReference linkedObjectId, HiXCollectionReference orderIds, HiXObjectReference reportId, bool filterLinkedObject, bool onlyMyTasks, HiXCollectionReference specialismIds, NumberOfOrders numberOfOrders)
        {
            var definition = new GetOrdersForOrdersPerPatientWidgetServiceCallDefinition(linkedObjectId, orderIds, reportId, filterLinkedObject, onlyMyTasks, specialismIds, numberOfOrders);
            // The collection caller is wrapped as a pager, so consumers fetch the widget's orders
            // page by page.
            return Factory.CreateCollectionServiceCaller<IOrder, ReadOnlyOrder>(definition).AsPager();
        }

        #region Version Methods

        public async Task<bool> IsOrderDetailsViewSupported()
        {
            // Asks VersionChecker directly whether the get-order definition is offered.
            return await VersionChecker.IsAvailableAsync<GetOrderServiceCallDefinition>();
        }

        public async Task<bool> IsOrderReportSupported()
        {
            // Probes the report caller with a FilterType.None filter and empty arguments; it is
            // never executed.
            return await GetOrderReportServiceCaller(null, new FilterSet(FilterType.None), null, false, "", null).IsAvailableAsync();
        }

        public async Task<bool> IsAvailableUserFlowTransitionsSupported()
        {
            // Checks whether the named data template exists, rather than probing a service call.
            return await VersionChecker.DataTemplatesExistsAsync("Orders_v2");
        }

        public async Task<bool> IsDynamicOrderProcessingSupported()
        {
            // HiXObjectReference.Empty(ReservedClass.Ordercom_Order) instead of emptyOrderId is not allowed, because a EmptyHiXObjectReference is sent to the Platform which is not allowed.

            var emptyOrderId = new HiXObjectReference(WorkflowContractConstants.Order.ClassId);
            // The global action reference carries only a class id, enough for the availability
            // probe.
            var isDoGlobalActionAvailable =
                await GetDoGlobalActionV2ServiceCaller(emptyOrderId, new HiXObjectReference(WorkflowContractConstants.OrderGlobalAction.ClassId), null).IsAvailableAsync();
            var isDoTransitionAvailable =
                await GetDoTransitionServiceCaller(emptyOrderId, (HiXObjectReference)null, null).IsAvailableAsync();

            // Both the global action and the transition route must be available; either one
            // missing reports unsupported.
            return isDoGlobalActionAvailable && isDoTransitionAvailable;
        }

        public async Task<bool> IsLegacySearchForPhysiciansLookupSupported()
        {
            // Probes with a workflow reference that carries only the order class id and a null
            // view.
            var definition = new GetSearchablePhysiciansLookupServiceCallDefinition(new HiXObjectReference(WorkflowContractConstants.Order.ClassId), null);
            return await Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(definition).IsAvailableAsync();
        }

        public async Task<bool> IsLegacySearchForPreparedRecipientLookupSupported()
        {
            // Probes with references that carry only the order and activity class ids.
            var definition = new GetSearchablePreparedRecipientsLookupServiceCallDefinition(new HiXObjectReference(WorkflowContractConstants.Order.ClassId),
                new HiXObjectReference(WorkflowContractConstants.OrderActivity.ClassId));
            return await Factory.CreateCollectionServiceCaller<IPreparedRecipient, PreparedRecipient>(definition).IsAvailableAsync();
        }

        public async Task<bool> OrderWorkflowUsingDraftsSupported()
        {
            // Reports draft-based order workflow as supported when the continue-workflow
            // definition is available.
            return await VersionChecker.IsAvailableAsync<ContinueWorkflowServiceCallDefinition>();
        }

        public async Task<bool> IsObjectsProviderSupported()
        {
            // Matches the definition that GetCreateOrderAndRetrieveFirstStepServiceCaller prefers
            // when it is available.
            return await VersionChecker.IsAvailableAsync<CreateOrderDraftAndGetProcessDataWithObjectsProviderServiceCallDefinition>();
        }
        #endregion
    }
}
