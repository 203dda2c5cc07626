/*
 * Exposes order actions and views that other code reaches by route strings of the form controller
 * name, slash, method name, passed to ActionLink or to ShowViewResult. Each Show method names its
 * matching Get method and repeats that method's arguments, and each Get method returns a factory
 * for its view model. TryPlaceOrderAsync chooses between two ways of placing an order: the draft
 * workflow in PlaceOrderAsync, or the legacy path in PlaceLegacyOrderAsync. The draft workflow and
 * DoTransitionAsync both feed server replies through GetResultsFromClientSteps, which opens a
 * modal view for each client step until the server asks for none. Failures reach the user as
 * alerts, and callers get null results rather than exceptions, except inside the two Try wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.Mobile.Modules.Workflow.Utilities;
using ZenreNor.Mobile.Modules.Workflow.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy;
using ZenreNor.Mobile.Modules.Workflow.ViewModels.Widgets;

using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Workflow.Controllers
{
    /// <summary>
    /// The id given here is also the one that the collection parameters of the widget actions below
    /// mark with BelongsToLogic.
    /// </summary>
    [LogicClassId("ORDERCOM_ORDER")]
    public class OrderController : WorkflowBaseActionController
    {
        /// <summary>
        /// Each read of this property, and of SystemRepository below, asks RepositoryService for
        /// the repository again; nothing is cached in a field.
        /// </summary>
        private IOrderRepository OrderRepository => RepositoryService.GetRepository<IOrderRepository>();

        private ISystemRepository SystemRepository => RepositoryService.GetRepository<ISystemRepository>();
        #region Legacy

        /// <summary>
        /// Places a legacy order and then downloads the patient's transfer orders. Any exception
        /// from either step is logged and shown as a generic alert. The result is a
        /// VoidActionResult in every case.
        /// </summary>
        [ActionImage("{7119C378-4947-4CBF-A57E-AB078B6F79C7}")]
        public async Task<VoidActionResult> TryPlaceLegacyOrderAsync(IOrderDefinition orderDefinition, IPatientInfo patient)
        {
            try
            {
                // This message is paired with OrderFinishedMessage in the finally block, so
                // listeners get the end message even when placing the order throws.
                MessagingService.Send(new OrderCreatingMessage(), this);
                await ActionLink.ExecuteAsync<IOrder>(Name + "/" + nameof(PlaceLegacyOrderAsync), orderDefinition, patient);

                // The explicit cast throws InvalidCastException when the application service is
                // not an IOfflineApplicationService; the catch below turns that into the generic
                // alert.
                var context = await ((IOfflineApplicationService)ServiceLocator.Default.GetService<IApplicationService>()).CreateDownloadContextForPatientAsync(patient.PatientNumber);
                // A null context skips the transfer-order download, and the order placed above is
                // kept.
                if (context != null)
                {
                    await RepositoryService.GetRepository<IOrderRepository>().GetTransferOrdersAsync(context);
                }
            }
            catch (Exception e)
            {
                // GetOptionalService with the null-conditional call lets the catch run without a
                // log service rather than throw a second time.
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(e);

                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", nameof(Strings.OrderDialog_Title)),
                    ResourceService.GetResource("Workflow", nameof(Strings.OrderDialog_Message)));
            }
            finally
            {
                MessagingService.Send(new OrderFinishedMessage(), this);
            }

            return new VoidActionResult();
        }

        /// <summary>
        /// Returns an ActionResult that wraps the new order, or wraps null when the definition has
        /// no data source. The order is created with HiXObjectReference.Invalid as its second
        /// argument.
        /// </summary>
        public async Task<ActionResult<IOrder>> PlaceLegacyOrderAsync(IOrderDefinition definition, IPatientInfo patient)
        {
            var newOrder = await RepositoryService.GetRepository<IOrderRepository>().CreateOrderAsync(definition, HiXObjectReference.Invalid);
            if (newOrder.DataSource == null)
            {
                await NavigationService.DisplayAlertAsync(Strings.CannotAddOrder, Strings.OrderDefinitionNotAvailable);
            }
            else
            {
                // Before the order is returned, the processor tries to show the order's next step.
                var orderProcessor = new LegacyOrderProcessor(newOrder);
                await orderProcessor.TryMakeNextStepVisibleAsync();

                return new ActionResult<IOrder>(newOrder);

            }

            return new ActionResult<IOrder>(null);
        }


        public ViewResult GetLegacyOrderStepView(IOrderStep orderStep, string orderDescription)
        {
            return new ViewResult<IOrderStepView>(() => new OrderStepViewModel(orderStep, orderDescription));
        }

        /// <summary>
        /// Opens GetLegacyOrderStepView modally, with the same two arguments in the same order.
        /// </summary>
        public ShowViewResult<bool> ShowLegacyOrderStepView(IOrderStep orderStep, string orderDescription)
        {
            return new ShowViewResult<bool>(Name + "/" + nameof(GetLegacyOrderStepView), orderStep, orderDescription)
            {
                Mode = ShowViewMode.Modal
            };
        }

        [ActionText("Application/OrderReport_Title")]
        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        public ViewResult GetOrdersView(IPatientInfo patient, HiXCollectionReference orderDefinitionIds, FilterSet filter = null)
        {
            // Passing no filter leaves it null for the view model.
            return new ViewResult<ILegacyOrdersView>(() => new LegacyOrdersViewModel(patient, orderDefinitionIds, filter));
        }

        public ViewResult GetOrdersPerPatientView(HiXObjectReference reportId, HiXObjectReference linkedObjectId)
        {
            return new ViewResult<IOrdersPerPatientView>(() => new OrdersPerPatientViewModel(reportId, linkedObjectId));
        }

        public ShowViewResult ShowOrdersPerPatientView(HiXObjectReference reportId, HiXObjectReference linkedObjectId)
        {
            // No Mode is set here, unlike the step views, which set Modal.
            return new ShowViewResult(Name + "/" + nameof(GetOrdersPerPatientView), reportId, linkedObjectId);
        }
        #endregion
        #region WOUNDFORM

        [ActionText("Workflow/WoundForm_Title")]
        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        public ViewResult GetWoundOrdersView(IPatientInfo patient, FilterSet filter = null)
        {
            // Wound and stoma orders follow the same pattern: a list view, a detail view, and a
            // Show method that opens the detail view with the order.
            return new ViewResult<IWoundOrdersView>(() => new WoundOrdersViewModel(patient, filter));
        }

        public ViewResult GetWoundOrderDetailView(IOrder order)
        {
            return new ViewResult<IOrderDetailBaseView>(() => new WoundOrderDetailViewModel(order));
        }

        public ShowViewResult ShowWoundOrderDetailView(IOrder order)
        {
            return new ShowViewResult(Name + "/" + nameof(GetWoundOrderDetailView), order);
        }
        #endregion
        #region STOMACARE

        [ActionText("Workflow/StomaCare_Title")]
        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        public ViewResult GetStomaOrdersView(IPatientInfo patient, FilterSet filter = null)
        {
            // The stoma list uses the ILegacyOrdersView contract, while the wound list has its own
            // IWoundOrdersView.
            return new ViewResult<ILegacyOrdersView>(() => new StomaOrdersViewModel(patient, filter));
        }

        public ViewResult GetStomaOrderDetailView(IOrder order)
        {
            return new ViewResult<IOrderDetailBaseView>(() => new StomaOrderDetailViewModel(order));
        }

        public ShowViewResult ShowStomaOrderDetailView(IOrder order)
        {
            return new ShowViewResult(Name + "/" + nameof(GetStomaOrderDetailView), order);
        }
        #endregion
        #region ReadOnlyOrderView

        public ViewResult GetReadOnlyOrderView(HiXObjectReference orderId, IPatientInfo patient, bool showTransitionCommands, bool showNavigateToPatientDossierCommand)
        {
            return new ViewResult<IReadOnlyOrderView>(() => new ReadOnlyOrderViewModel(orderId, patient, showTransitionCommands, showNavigateToPatientDossierCommand));
        }

        public ShowViewResult<bool> ShowReadOnlyOrderView(HiXObjectReference orderId, IPatientInfo patient, bool showTransitionCommands, bool showNavigateToPatientDossierCommand)
        {
            // This is the only Show method here that sets PopModalOnCommit, and it sets it to
            // false.
            return new ShowViewResult<bool>(Name + "/" + nameof(GetReadOnlyOrderView), orderId, patient, showTransitionCommands, showNavigateToPatientDossierCommand)
            {
                PopModalOnCommit = false
            };
        }
        #endregion

        /// <summary>
        /// Runs a global action on a repetition order through the repository, then hands the result
        /// to TryToCompleteOrder. The ActionResult wraps null whenever that method reports an
        /// error. repetionId may be null.
        /// </summary>
        public async Task<ActionResult<IOrder>> DoGlobalActionAsync(HiXObjectReference orderId,
            [AllowNull] HiXObjectReference repetionId, DateTime startDate, HiXObjectReference globalActionId, IPatientInfo patient)
        {
            var resultOrder = await RepositoryService.GetRepository<IOrderRepository>().DoGlobalActionForRepetitionOrderAsync(orderId,
                repetionId, startDate, globalActionId);
            return new ActionResult<IOrder>(await TryToCompleteOrder(patient, resultOrder));
        }

        /// <summary>
        /// Returns null after an alert when the order is null or has a LastErrorMessage. Otherwise
        /// it returns the order, first letting LegacyOrderProcessor advance it when it is
        /// incomplete and its current step has activities.
        /// </summary>
        internal async Task<IOrder> TryToCompleteOrder(IPatientInfo patient, IOrder resultOrder)
        {
            if (resultOrder == null || !string.IsNullOrEmpty(resultOrder.LastErrorMessage))
            {
                // A null order has no message of its own, so the ErrorProcessingOrder resource is
                // shown instead. The same text fills both the title and the message of the alert.
                var errorMessage = resultOrder != null ? resultOrder.LastErrorMessage : ServiceLocator.Default.GetService<IResourceService>().GetResource("Workflow", nameof(Strings.ErrorProcessingOrder));
                await NavigationService.DisplayAlertAsync(errorMessage, errorMessage);
                return null;
            }

            if (!resultOrder.IsCompleted)
            {
                // LastOrDefault takes the last incomplete step, not the first. For example, with
                // steps A completed, B open and C open, it picks C.
                var currentStepData = resultOrder.Steps.LastOrDefault(s => !s.IsCompleted);
                if (currentStepData != null && currentStepData.Activities.Any())
                {
                    var orderProcessor = new LegacyOrderProcessor(resultOrder);
                    await orderProcessor.TryMakeNextStepVisibleAsync();
                }
            }

            return resultOrder;
        }

        /// <summary>
        /// Unlike TryPlaceLegacyOrderAsync, this shows the exception's own message and logs
        /// nothing. Its legacy branch calls PlaceLegacyOrderAsync directly, so the creating and
        /// finished messages and the transfer-order download are skipped on this path.
        /// </summary>
        public async Task<VoidActionResult> TryPlaceOrderAsync(IOrderDefinition orderDefinition, IPatientInfo patient)
        {
            try
            {
                if (await RepositoryService.GetRepository<IOrderRepository>().OrderWorkflowUsingDraftsSupported())
                {
                    // The draft workflow gets null for linkedObjectId.
                    await ActionLink.ExecuteAsync<IWorkflow>("Order/" + nameof(PlaceOrderAsync), orderDefinition, null);
                }
                else
                {
                    await ActionLink.ExecuteAsync<IOrder>("Order/" + nameof(PlaceLegacyOrderAsync), orderDefinition, patient);
                }
            }
            catch (Exception e)
            {
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", nameof(Strings.OrderDialog_Title)), e.Message);
            }

            return new VoidActionResult();
        }

        /// <summary>
        /// Creates the order together with its first step, runs every client step the server asks
        /// for, then finalizes the workflow. On success it shows a toast and notifies the
        /// repository. Validation failures and cancelled client steps return a null task result
        /// rather than an ActionResult wrapping null, so callers must handle both.
        /// </summary>
        public async Task<ActionResult<IWorkflow>> PlaceOrderAsync(IOrderDefinition orderDefinition, HiXObjectReference linkedObjectId = null)
        {
            // The objects-provider id is sent only when the repository reports support for it;
            // otherwise the create call gets null.
            HiXObjectReference dataProvider = await OrderRepository.IsObjectsProviderSupported() ? SystemRepository.GetObjectsProviderId() : null;

            var serviceCaller = await OrderRepository.GetCreateOrderAndRetrieveFirstStepServiceCaller(orderDefinition.ObjectId, dataProvider, linkedObjectId);
            var callResult = await serviceCaller.ExecuteAsync();
            // When the call did not execute, no alert is shown here, and the method falls through
            // to an ActionResult wrapping null.
            if (callResult.DidExecute)
            {
                var result = callResult.Result;
                var validationMessage = result?.DataSourceValidationMessage;
                if (!string.IsNullOrEmpty(validationMessage))
                {
                    await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedAlertTitle)), validationMessage);
                    return null;
                }

                // true marks a new order, so the continue calls in the loop carry no capability
                // list.
                var resultsFromClientStepsResponse = await GetResultsFromClientSteps(result, true);
                if (resultsFromClientStepsResponse == null)
                {
                    return null;
                }
                // Finalizes the workflow from the last reply of the client-step loop, which may
                // differ from the first reply.
                var finalizeCallResult = await OrderRepository.GetFinalizeOrderServiceCaller(resultsFromClientStepsResponse.Workflow.ObjectId).ExecuteAsync();
                if (finalizeCallResult != null && finalizeCallResult.DidExecute && finalizeCallResult.Result != null)
                {
                    var resultValue = finalizeCallResult.Result;
                    // The definition name is the only format argument for the success resource
                    // text.
                    var orderName = string.Format(ResourceService.GetResource("Workflow", nameof(Strings.OrderPlacedSuccesfully)), orderDefinition.Name);
                    NavigationService.ShowToastAsync(orderName);
                    // Runs only after finalizing succeeded with a non-null result.
                    OrderRepository.OnPlacedOrder();
                    return new ActionResult<IWorkflow>(resultValue);
                }

                // Reached when finalizing did not execute or returned no result; the created
                // workflow is not rolled back here.
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedAlertTitle)),
                    ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedAlertMessage)));
            }

            return new ActionResult<IWorkflow>(null);
        }

        /// <summary>
        /// supportedCapabilities is a single string that CapabilityUtility.ToList turns into a
        /// list. The same string is passed to the client-step loop, so every continue call sends
        /// the same capabilities as the transition.
        /// </summary>
        public async Task<ActionResult<IWorkflowProcessData>> DoTransitionAsync(HiXObjectReference orderId, IFlowTransition transition, string supportedCapabilities)
        {
            var callResult = await OrderRepository.GetDoTransitionServiceCaller(orderId, transition, CapabilityUtility.ToList(supportedCapabilities)).ExecuteAsync();
            if (callResult.DidExecute)
            {
                var result = callResult.Result;
                var validationMessage = result?.DataSourceValidationMessage;

                if (!string.IsNullOrEmpty(validationMessage))
                {
                    await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedAlertTitle)), validationMessage);
                    // As in PlaceOrderAsync, a validation message returns a null task result, not
                    // an ActionResult.
                    return null;
                }
                var resultsFromClientStepsResponse = await GetResultsFromClientSteps(result, false, supportedCapabilities);
                if (resultsFromClientStepsResponse == null)
                {
                    return null;
                }
                return new ActionResult<IWorkflowProcessData>(resultsFromClientStepsResponse);
            }

            return new ActionResult<IWorkflowProcessData>(null);
        }

        /// <summary>
        /// supportedCapabilities is read only when isPlacingNewOrder is false; new orders use the
        /// default empty string.
        /// </summary>
        private async Task<IWorkflowProcessData> GetResultsFromClientSteps(IWorkflowProcessData processData, bool isPlacingNewOrder, string supportedCapabilities = "")
        {
            // Loops until the server returns a step with no client steps left: each pass collects
            // the user's input for every pending client step, posts it back, and replaces
            // processData with the server's reply. A null processData ends the loop and is
            // returned as is; so do no client steps, which the protocol sends as a null collection.
            while (processData?.ClientSteps?.Any() == true)
            {
                // Collects the values from all client steps of one pass, so the server gets them
                // in a single continue call. Dictionary.Add throws ArgumentException if two steps
                // return the same key, and nothing here catches it.
                var clientStepResult = new Dictionary<HiXObjectReference, PostValue>();
                foreach (var clientStep in processData.ClientSteps)
                {
                    // Opens each step modally through ShowClientStepView and waits for its
                    // dictionary. For example, a reply with two client steps opens two views one
                    // after the other, then posts their merged values once.
                    var result = await ActionLink.ExecuteAsync<Dictionary<HiXObjectReference, PostValue>>(Name + "/" + nameof(ShowClientStepView),
                        processData.Workflow, clientStep, isPlacingNewOrder);
                    // A null result from any step ends the whole loop with null, and the values
                    // collected so far in this pass are not posted.
                    if (result == null)
                    {
                        return null;
                    }

                    foreach (var valuePair in result)
                    {
                        clientStepResult.Add(valuePair.Key, valuePair.Value);
                    }
                }

                ServiceCallResult<IWorkflowProcessData> callResult;
                // New orders continue with just the id and values; transitions also pass null as
                // the third argument and the capability list.
                if (isPlacingNewOrder)
                {
                    callResult = await OrderRepository.GetContinueWorkflowServiceCaller(processData.ObjectId, clientStepResult)
                        .ExecuteAsync();
                }
                else
                {
                    callResult = await OrderRepository.GetContinueWorkflowServiceCaller(processData.ObjectId, clientStepResult,
                      null, CapabilityUtility.ToList(supportedCapabilities)).ExecuteAsync();
                }

                // A successful reply replaces processData, and the while condition then checks its
                // client steps again. A failed call or an empty result ends the loop with an alert
                // and null.
                if (callResult.DidExecute && callResult.Result != null)
                {
                    processData = callResult.Result;
                }
                else
                {
                    await NavigationService.DisplayAlertAsync(
                        ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedToContinueTitle)),
                        ResourceService.GetResource("Workflow", nameof(Strings.OrderFailedToContinueMessage)));
                    return null;
                }
            }
            return processData;
        }

        public ViewResult GetClientStepView(IWorkflow workflow, IWorkflowClientStep clientStep, bool newOrder)
        {
            return new ViewResult<IClientStepView>(() => new ClientStepViewModel(workflow, clientStep, newOrder));
        }

        /// <summary>
        /// The modal view's result is the dictionary that GetResultsFromClientSteps merges and
        /// posts back to the server.
        /// </summary>
        public ShowViewResult<Dictionary<HiXObjectReference, PostValue>> ShowClientStepView(IWorkflow workflow, IWorkflowClientStep clientStep, bool newOrder)
        {
            return new ShowViewResult<Dictionary<HiXObjectReference, PostValue>>(Name + "/" + nameof(GetClientStepView), workflow, clientStep, newOrder)
            {
                Mode = ShowViewMode.Modal
            };
        }

        public ViewResult GetOrderFieldsView(IWorkflow workflow, HiXObjectReference orderFieldsId, bool applyInputContext)
        {
            // applyInputContext is passed through unchanged; this controller never reads it.
            return new ViewResult<IWorkflowOrderFieldsView>(() => new WorkflowOrderFieldsViewModel(workflow, orderFieldsId, applyInputContext));
        }

        public ViewResult GetLegacyOrderFieldsView(IOrderFields orderFields)
        {
            return new ViewResult<IOrderFieldsView>(() => new OrderFieldsViewModel(orderFields));
        }

        /// <summary>
        /// preparedRecipientId is handed to the view model together with the workflow and activity.
        /// </summary>
        public ViewResult GetRecipientView(IWorkflow workflow, IWorkflowActivity activity, HiXObjectReference preparedRecipientId)
        {
            return new ViewResult<IRecipientView>(() => new RecipientViewModel(workflow, activity, preparedRecipientId));
        }

        /// <summary>
        /// Both report views below are marked with OverviewType.Header.
        /// </summary>
        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        [OverviewType(OverviewType.Header)]
        public ViewResult GetPeerConsultationOrderReportView(IReport report)
        {
            return new ViewResult<IPeerConsultationOrderReportView>(() => new PeerConsultationOrderReportViewModel(report));
        }


        [ActionImage("{48A922F9-4CDF-4DD2-A3B1-0796A6DC897D}")]
        [OverviewType(OverviewType.Header)]
        public ViewResult GetMyTasksReportView(IReport report)
        {
            return new ViewResult<IMyTasksReportView>(() => new MyTasksReportViewModel(report));
        }

        /// <summary>
        /// Forwards linkedObject through numberOfOrders to OrdersPerPatientWidgetView, in the order
        /// that method declares them. numberOfOrders defaults to default(NumberOfOrders).
        /// </summary>
        public ShowViewResult<VoidResult> ShowOrdersPerPatientWidget([BelongsToLogic("PATIENT_PATIENT")]HiXObjectReference patient, HiXObjectReference linkedObject = null,
            [BelongsToLogic("ORDERCOM_ORDER")]HiXCollectionReference collection = null,
            [BelongsToLogic("OVZGEN_OVZGEN")]HiXObjectReference report = null, [BelongsToLogic("OVZGEN_OVZGEN")]HiXObjectReference addSearchReport = null, [BelongsToLogic("ORDERCOM_ZOEKVRG")]HiXObjectReference viewDefinition = null,
            bool filterLinkedObject = true, bool onlyMyTasks = false, [BelongsToLogic("CSZISLIB_SPEC")]HiXCollectionReference dossierSpecialisms = null, NumberOfOrders numberOfOrders = default(NumberOfOrders))
        {
            return new ShowViewResult<VoidResult>(Name + "/" + nameof(OrdersPerPatientWidgetView), linkedObject,
                collection, report, addSearchReport, viewDefinition, filterLinkedObject, onlyMyTasks,
                dossierSpecialisms, numberOfOrders);
        }

        public ViewResult OrdersPerPatientWidgetView(HiXObjectReference linkedObject = null, [BelongsToLogic("ORDERCOM_ORDER")]HiXCollectionReference collection = null,
            [BelongsToLogic("OVZGEN_OVZGEN")]HiXObjectReference report = null, [BelongsToLogic("OVZGEN_OVZGEN")]HiXObjectReference addSearchReport = null, [BelongsToLogic("ORDERCOM_ZOEKVRG")]HiXObjectReference viewDefinition = null,
            bool filterLinkedObject = true, bool onlyMyTasks = false, [BelongsToLogic("CSZISLIB_SPEC")]HiXCollectionReference dossierSpecialisms = null, NumberOfOrders numberOfOrders = default(NumberOfOrders))
        {
            // Each widget option goes straight to the view model; filterLinkedObject defaults to
            // true and onlyMyTasks to false.
            return new ViewResult<IOrdersPerPatientWidgetView>(() => new OrdersPerPatientWidgetViewModel(linkedObject, collection, report,
                addSearchReport, viewDefinition, filterLinkedObject, onlyMyTasks,
                dossierSpecialisms, numberOfOrders));
        }
    }
}
