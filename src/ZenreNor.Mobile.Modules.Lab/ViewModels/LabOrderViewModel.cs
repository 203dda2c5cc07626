/*
 * Drives one lab-order step of a workflow wizard. It loads or creates the order, fills the
 * extract-moment, origin and material lookups, and reloads when the workflow's order form changes.
 * On each next-step request it validates the order, posts it, asks once for node selection and
 * then for an urgency reason, and reports progress. Whenever `LabOrder` is replaced by a fresh
 * object, `LabOrder_PropertyChanged` is attached again, so extract-moment edits on the new object
 * still reach the server. `InitializeDataAsync` must succeed first, since most other methods read
 * `LabOrder.ObjectId`.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.Utilities;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

#endregion

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    internal class LabOrderViewModel : ViewModel, IWorkflowRegionWizardViewModel
    {
        /// <summary>
        /// Compared with the workflow of each incoming order-field message, so that changes in
        /// other workflows are ignored.
        /// </summary>
        private readonly HiXObjectReference _workflowId;
        /// <summary>
        /// Holds either a lab order definition or an already prepared lab order; its `ClassId`
        /// selects the service call in `GetServiceCallerForLabOrder`.
        /// </summary>
        private readonly HiXObjectReference _labOrderOrDefinitionId;
        private ILabOrder _labOrder;
        private IEnumerable<IExtractMoment> _extractMoments;
        private IEnumerable<IOrigin> _origins;
        private IEnumerable<IMaterial> _materials;
        private string _errorMessage;
        /// <summary>
        /// Set after the first draft refresh triggered by a node of the checked class; from then
        /// on, a void node value also triggers a refresh.
        /// </summary>
        private bool _settingInitialized;

        /// <summary>
        /// Set only when the order is confirmed with a valid urgency reason; it feeds `IsComplete`,
        /// `CanGoToNextStep` and the reported progress.
        /// </summary>
        private bool _hasConfirmed;
        /// <summary>
        /// Once the node tree has returned true, later proceeds skip the node tree and go straight
        /// to the urgency-reason check.
        /// </summary>
        private bool _nodesSelected;

        #region Properties

        public ILabOrder LabOrder
        {
            get { return _labOrder; }
            set
            {
                _labOrder = value;
                RaisePropertyChanged(nameof(LabOrder));
                // `ShowCitoIndication` is computed from the order, so bindings must re-read it
                // whenever the order object is replaced.
                RaisePropertyChanged(nameof(ShowCitoIndication));
            }
        }
        public IEnumerable<IExtractMoment> ExtractMoments    
        {
            get { return _extractMoments; }
            set
            {
                _extractMoments = value;
                RaisePropertyChanged(nameof(ExtractMoments));
            }
        }
        public IEnumerable<IOrigin> Origins
        {
            get { return _origins; }
            set
            {
                _origins = value;
                RaisePropertyChanged(nameof(Origins));
                RaisePropertyChanged(nameof(HasOrigins));
            }
        }
        public IEnumerable<IMaterial> Materials
        {
            get { return _materials; }
            set
            {
                _materials = value;
                RaisePropertyChanged(nameof(Materials));
                RaisePropertyChanged(nameof(HasMaterials));
            }
        }

        /// <summary>
        /// A null sequence counts as empty, so the view hides the section until the lookup has
        /// returned at least one item.
        /// </summary>
        public bool HasOrigins => Origins != null && Origins.ToList().Any();
        public bool HasMaterials => Materials != null && Materials.ToList().Any();
        /// <summary>
        /// Shown when the order has no valid urgency reason, or already has reason text. For
        /// example, a valid reason with empty text hides it.
        /// </summary>
        public bool ShowCitoIndication => LabOrder != null && (!LabOrder.HasValidCitoIndication || !string.IsNullOrEmpty(LabOrder.CitoIndication));

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
                RaisePropertyChanged(nameof(HasErrorMessage));
            }
        }
        public bool HasErrorMessage => !string.IsNullOrEmpty(ErrorMessage);

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the ids; nothing is loaded until `InitializeDataAsync` runs.
        /// </summary>
        public LabOrderViewModel(HiXObjectReference workflowId, HiXObjectReference labOrderOrDefinitionId)
        {
            _workflowId = workflowId;
            _labOrderOrDefinitionId = labOrderOrDefinitionId;
        }

        #endregion

        #region Overrides

        protected override void Dispose()
        {
            // Removes the subscription that `InitializeDataAsync` adds, so the message service
            // stops calling a disposed view model.
            MessagingService.Unsubscribe<OrderFieldValueChangedMessage>(this);
            base.Dispose();
        }

        private async Task HandleOrderFieldChangedMessage(OrderFieldValueChangedMessage msg)
        {
            if (msg.Workflow.ObjectId == _workflowId)
            {
                // the user changed a value in the OdaOrder form
                // update the drafts including the new value
                // as for lab we don't use any information from the current order form (only the workflowId and the LaboVragenbestek)
                // only do this when we got a LaboVragenbestek or when the settings were already initialized before
                if (msg.NewValue is ObjectModel newNode && newNode.DataSource.ClassId == "CSZISLIB_CONSSET" &&
                    (_settingInitialized || !newNode.ObjectId.IsVoid))
                {
                    // The drafts are updated first so that the lookup and the reloaded order
                    // reflect the new form value.
                    await RequestUpdateDrafts?.Invoke();
                    await RetrieveExtractMomentsLookup();
                    await GetLabOrderAsync();
                    _settingInitialized = true;
                }
            }
        }

        protected override async Task InitializeDataAsync()
        {
            var getLabOrderServiceCaller = GetServiceCallerForLabOrder();
            var getLabOrderResult = await getLabOrderServiceCaller.ExecuteAsync();
            // If the call did not execute, `LabOrder` stays null and no message subscription is
            // made.
            if (getLabOrderResult.DidExecute)
            {
                // `Edit()` yields the object that the view binds to and edits.
                this.LabOrder = (ILabOrder)getLabOrderResult.Result.Edit();

                await RetrieveExtractMomentsLookup();

                // add extra handling of property changed event after ExtractMoments
                this.LabOrder.PropertyChanged += this.LabOrder_PropertyChanged;

                // These two lookups depend only on the order, not on the workflow.
                await RetrieveOriginsLookup();
                await RetrieveMaterialsLookup();

                // Subscribed last, after the order and all lookups exist, because the handler
                // reloads them. Each handling shows the activity indicator.
                MessagingService.Subscribe<OrderFieldValueChangedMessage>(this,
                    async msg => await HandleOrderFieldChangedMessage(msg).WithActivityIndicatorAsync(this));
            }
        }

        private void LabOrder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an extract-moment change is sent straight to the server. The call is started
            // without being awaited, and its result comes back through `ServiceCallFinished`.
            if (e.PropertyName == nameof(ILabOrder.ExtractMoment))
            {
                var serviceCaller = RepositoryService.GetRepository<ILabOrderRepository>().GetUpdateLabOrderWithExtractMomentServiceCaller(LabOrder.ObjectId, LabOrder.ExtractMoment.ObjectId);
                serviceCaller.ServiceCallFinished += this.ServiceCaller_ServiceCallFinished;
                serviceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            }
        }

        private void ServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
        {
            // The sender is the service caller created in `LabOrder_PropertyChanged`; its
            // `DataSource` holds the server's reply.
            var labOrderExchangeObject = ((IServiceCaller<ExchangeObject>)sender).DataSource;
            // there is an exchange object returned from the server
            // that exchange object contains the updated labOrder
            LabOrder = new Models.LabOrder(labOrderExchangeObject);
            // The rebuilt order is a new object, so the handler must be attached again for later
            // extract-moment changes.
            LabOrder.PropertyChanged += this.LabOrder_PropertyChanged;
        }

        private IServiceCaller<ILabOrder> GetServiceCallerForLabOrder()
        {
            // Example: a `ClassId` of "ORDERLAB_AANVRDEF" creates a new order linked to the
            // workflow. Either lab-order class id fetches the existing order, and any other class
            // id throws.
            if (IsLabOrderDefintionId(_labOrderOrDefinitionId))
            {
                return RepositoryService.GetRepository<ILabOrderRepository>().GetAddLabOrderServiceCaller(_labOrderOrDefinitionId, _workflowId);
            }

            if (IsEarlyPreparedLabOrderId(_labOrderOrDefinitionId))
            {
                return RepositoryService.GetRepository<ILabOrderRepository>().GetLabOrderServiceCaller(_labOrderOrDefinitionId);
            }

            throw new Exception($"Unknown classId: {_labOrderOrDefinitionId.ClassId} for retrieving or creating a labOrder");
        }

        private bool IsLabOrderDefintionId(HiXObjectReference objectId) => objectId.ClassId == "ORDERLAB_AANVRDEF";

        private bool IsEarlyPreparedLabOrderId(HiXObjectReference labOrderId) => labOrderId.ClassId == "ORDERLAB_LABORDER" || labOrderId.ClassId == "ORDERLAB_LABORDER_D";

        /// <summary>
        /// Commits the order's object id as an object-link post value, or a null id when no order
        /// was loaded.
        /// </summary>
        protected override object DetermineCommitResult() =>
            new PostValue(PostValueFieldType.ObjectLink_AC, LabOrder?.ObjectId);

        protected override object DetermineDiscardResult() => null;

        #endregion

        #region IWorkflowRegionWizardViewModel implementation

        public event RequestUpdateDraftObjects RequestUpdateDrafts;
        public event ReportViewModelProgress ReportProgress;
        public event IsWorkflowReadyToProceed ReadyToProceed;

        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Resets the step's progress before the base discard runs.
            ReportProgress?.Invoke(ElementProgress.NotStarted);

            return base.DiscardAsync(e);
        }

        private async Task ProceedAsync()
        {
            // check if ready to proceed by checking all order forms of the workflow
            var readyToProceed = ReadyToProceed is null || await ReadyToProceed(this);

            // Because of the short-circuit `&&`, validation (which also sets `ErrorMessage`) runs
            // only when the workflow check passed or no handler is attached.
            readyToProceed = readyToProceed && await HasValidLabOrder();

            if (readyToProceed)
            {
                // The cast to the concrete `Models.LabOrder` is needed for `GetPostLabValues`. The
                // server returns an exchange object that replaces the local order.
                var updateLabOrderResult = await UpdateLabOrderAsync(((Models.LabOrder)LabOrder).GetPostLabValues());
                if (updateLabOrderResult.DidExecute)
                {
                    this.LabOrder = new Models.LabOrder(updateLabOrderResult.Result);
                    LabOrder.PropertyChanged += this.LabOrder_PropertyChanged;

                    // The node tree opens only until one selection returns true; a false result
                    // leaves the flag unset, so the next proceed shows the tree again.
                    if (!_nodesSelected)
                    {
                        // The order itself is passed as the node-tree context, with lab-specific
                        // service callers.
                        _nodesSelected = await ActionLink.ExecuteAsync<bool>("NodeTree/ShowNodeTreeView", (INodeTreeContextObject)this.LabOrder, new LabNodeServiceCallersHolder());
                        if (_nodesSelected)
                        {
                            // When no reason text is present locally, the order is reloaded so
                            // that a reason set on the server is picked up before the validity
                            // check.
                            if (string.IsNullOrWhiteSpace(this.LabOrder.CitoIndication)) {
                                await GetLabOrderAsync();
                            }
                            
                            if (!this.LabOrder.HasValidCitoIndication)
                            {
                                await ConfirmWithCitoIndicationAsync();
                            }
                            else
                            {
                                _hasConfirmed = true;
                            }
                        }
                    }
                    else if (this.LabOrder.HasValidCitoIndication)
                    {
                        // The node tree is skipped here, and a valid reason alone confirms the
                        // step.
                        _hasConfirmed = true;
                    }
                    else
                    {
                        // Tests were already picked earlier but the urgency reason is still
                        // missing, so it is asked for again.
                        await ConfirmWithCitoIndicationAsync();
                    }
                    // Completed only when confirmed; for example, a cancelled or failed
                    // urgency-reason save reports NotStarted.
                    ReportProgress?.Invoke(_hasConfirmed ? ElementProgress.Completed : ElementProgress.NotStarted);
                }
            }
        }

        /// <summary>
        /// Asks for the urgency reason and saves it; the step completes only when the save succeeds.
        /// </summary>
        private async Task ConfirmWithCitoIndicationAsync()
        {
            // A null result is treated as cancelled, which leaves `_hasConfirmed` unchanged.
            var citoIndicationViewModel = await ActionLink.ExecuteAsync<ILabOrder>("LabOrder/ShowCitoIndicationView", this.LabOrder);
            if (citoIndicationViewModel != null)
            {
                // The entered reason lives only in the local object until posted here.
                var citoUpdateResult = await UpdateLabOrderAsync(((Models.LabOrder)LabOrder).GetPostLabValues());
                // A failed post leaves the step unconfirmed, so the user can try again.
                if (citoUpdateResult.DidExecute)
                {
                    _hasConfirmed = true;
                }
            }
        }

        /// <summary>
        /// Reloads by the current order's id; if the call does not execute, the existing order
        /// object is kept.
        /// </summary>
        private async Task GetLabOrderAsync()
        {
            var getLabOrderResult = await RepositoryService.GetRepository<ILabOrderRepository>()
                .GetLabOrderServiceCaller(LabOrder.ObjectId).ExecuteAsync();
            if (getLabOrderResult.DidExecute)
            {
                this.LabOrder = (ILabOrder)getLabOrderResult.Result.Edit();
                this.LabOrder.PropertyChanged += this.LabOrder_PropertyChanged;
            }
        }

        /// <summary>
        /// Posts the given values for the current order and returns the raw result, so each caller
        /// checks `DidExecute` itself.
        /// </summary>
        private async Task<ServiceCallResult<ExchangeObject>> UpdateLabOrderAsync(PostValues postValues)
        {
            return await RepositoryService.GetRepository<ILabOrderRepository>()
                .GetUpdateLabOrderServiceCaller(LabOrder, postValues)
                .ExecuteAsync();
        }

        private async Task RetrieveExtractMomentsLookup()
        {
            // Unlike origins and materials, extract moments also depend on the workflow, so the
            // workflow id is passed along with the order id.
            var getExtractMomentsLookupResult = await RepositoryService.GetRepository<ILabOrderRepository>()
                .GetExtractMomentsLookupForLabOrderServiceCaller(LabOrder.ObjectId, _workflowId, "LabOrderExtractMomentLookupTemplate").ExecuteAsync();
            if (getExtractMomentsLookupResult.DidExecute)
            {
                this.ExtractMoments = getExtractMomentsLookupResult.Result;
            }
        }

        private async Task RetrieveOriginsLookup()
        {
            var getOriginsLookupResult = await RepositoryService.GetRepository<ILabOrderRepository>()
                .GetOriginsLookupForLabOrderServiceCaller(LabOrder.ObjectId, "LabOrderOriginLookupTemplate").ExecuteAsync();
            if (getOriginsLookupResult.DidExecute)
            {
                this.Origins = getOriginsLookupResult.Result;
            }
        }

        private async Task RetrieveMaterialsLookup()
        {
            var getMaterialsLookupResult = await RepositoryService.GetRepository<ILabOrderRepository>()
                .GetMaterialsLookupForLabOrderServiceCaller(LabOrder.ObjectId, "LabOrderMaterialLookupTemplate").ExecuteAsync();
            if (getMaterialsLookupResult.DidExecute)
            {
                this.Materials = getMaterialsLookupResult.Result;
            }
        }

        /// <summary>
        /// Same validation as `ValidateContentAsync`, but it reduces the result to a bool for
        /// `ProceedAsync`. Both update `ErrorMessage`.
        /// </summary>
        private async Task<bool> HasValidLabOrder()
        {
            var validationResult = await LabOrder.ValidateAsync();
            this.ErrorMessage = validationResult.ErrorMessage;
            return validationResult.IsValid;
        }

        public async Task<ValidationResult> ValidateContentAsync()
        {
            var validationResult = await this.LabOrder.ValidateAsync();

            this.ErrorMessage = validationResult.ErrorMessage;
            return validationResult;
        }

        public bool IsComplete() => this._hasConfirmed;

        /// <summary>
        /// True until the order is confirmed and false afterwards, so `GoToNextStep` is offered
        /// only while confirmation is pending.
        /// </summary>
        public bool CanGoToNextStep() => !this._hasConfirmed;

        public async Task GoToNextStep()
        {
            // All of the proceed logic lives in `ProceedAsync`, which ends by reporting progress.
            await ProceedAsync();
        }

        #endregion
    }
}
