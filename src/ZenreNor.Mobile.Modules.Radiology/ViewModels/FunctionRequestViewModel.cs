/*
 * Drives the wizard step that loads or creates a function request inside a workflow.
 * InitializeDataAsync picks a caller by the id's class id and loads the request for editing.
 * ProceedAsync validates and saves it, then opens the node tree so procedures can be chosen. The
 * confirmed flag set there decides IsComplete and CanGoToNextStep, and progress events tell the
 * workflow where the step stands. A messaging subscription made in the constructor lets other
 * parts toggle the clinical state field, and Dispose removes it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Utilities;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ViewModels
{
    public class FunctionRequestViewModel : ViewModel, IWorkflowRegionWizardViewModel
    {
        private HiXObjectReference _workflowId;
        private HiXObjectReference _functionRequestId;
        private IFunctionRequest _functionRequest;
        /// <summary>
        /// Set only by the node-tree result in ProceedAsync; until then the step counts as
        /// incomplete.
        /// </summary>
        private bool _hasConfirmed;

        public ICommand ProceedCommand { get; private set;}

        public event RequestUpdateDraftObjects RequestUpdateDrafts;
        public event IsWorkflowReadyToProceed ReadyToProceed;
        public event ReportViewModelProgress ReportProgress;

        public IFunctionRequest FunctionRequest
        {
            get { return _functionRequest; }
            private set
            {
                _functionRequest = value;
                RaisePropertyChanged();
            }
        }

        public FunctionRequestViewModel(HiXObjectReference workflowId, HiXObjectReference functionRequestId)
        {
            _workflowId = workflowId;
            _functionRequestId = functionRequestId;

            // Paired with the Unsubscribe in Dispose, so messages stop reaching this instance once
            // it is disposed.
            MessagingService.Subscribe<OrderHasSettingFieldMessage>(this, HandleOrderSettingFieldMessage);

            ProceedCommand = new AsyncCommand(async obj => await ProceedAsync());
        }

        protected override void Dispose()
        {
            MessagingService.Unsubscribe<OrderHasSettingFieldMessage>(this);

            base.Dispose();
        }
        
        /// <summary>
        /// Shows the clinical state field only when the message reports no setting field. If no
        /// request is loaded yet, the message is ignored.
        /// </summary>
        private void HandleOrderSettingFieldMessage(object sender, OrderHasSettingFieldMessage args)
        {
            FunctionRequest?.SetClinicalStateFieldVisible(!args.HasSettingField);
        }

        protected override async Task InitializeDataAsync()
        {
            await SetFunctionRequestAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// If the call did not execute, FunctionRequest stays null. ProceedAsync then does nothing
        /// and the commit result carries no object id.
        /// </summary>
        private async Task SetFunctionRequestAsync()
        {
            ServiceCallResult<IFunctionRequest> result = await GetServiceCallerForFunctionRequest().ExecuteAsync();
            if (result.DidExecute)
            {
                // The returned model is put into edit form via Edit() and cast back, and its
                // fields are initialized before the user edits it.
                FunctionRequest = (IFunctionRequest)result.Result.Edit();
                await FunctionRequest.InitializeFieldsAsync();
            }
        }

        /// <summary>
        /// An id of class RONTGEN_RONTAADF yields a caller that adds a new draft for this workflow.
        /// An id of class RONTGEN_RONTAANV or RONTGEN_ROAANV_DFT yields a caller that fetches the
        /// existing request. Any other class id throws.
        /// </summary>
        private IServiceCaller<IFunctionRequest> GetServiceCallerForFunctionRequest()
        {
            if (IsFunctionRequestDefinitionId(_functionRequestId))
            {
                   return RepositoryService.GetRepository<IFunctionRequestRepository>()
                    .GetAddDraftFunctionRequestServiceCaller(_functionRequestId as HiXObjectReference, _workflowId);
            }
            if(IsEarlyPreparedFunctionRequestId(_functionRequestId))
            {
                return RepositoryService.GetRepository<IFunctionRequestRepository>()
                    .GetFunctionRequestServiceCaller(_functionRequestId as HiXObjectReference);
            }
            throw new Exception($"Unknown classId: {_functionRequestId.ClassId} for retrieving or creating a functionRequest");
        }

        private bool IsFunctionRequestDefinitionId(HiXObjectReference functionRequestId)
        {
            return functionRequestId.ClassId == "RONTGEN_RONTAADF";
        }

        private bool IsEarlyPreparedFunctionRequestId(HiXObjectReference functionRequestId)
        {
            return functionRequestId.ClassId == "RONTGEN_RONTAANV" ||
                   functionRequestId.ClassId == "RONTGEN_ROAANV_DFT";
        }

        protected override object DetermineCommitResult()
        {
            // Commits the request's object id as an object-reference post value. The id is null
            // when no request was loaded.
            return new PostValue(PostValueFieldType.ObjectReference, FunctionRequest?.ObjectId);
        }

        protected override object DetermineDiscardResult()
        {
            return null;
        }
        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Resets the workflow's progress for this step to not started before the base discard
            // runs.
            ReportProgress?.Invoke(ElementProgress.NotStarted);
            return base.DiscardAsync(e);
        }

        private async Task ProceedAsync()
        {
            // With a loaded request and no listener the step may proceed; otherwise the workflow decides first.
            if (FunctionRequest != null && (ReadyToProceed == null || await ReadyToProceed(this)))
            {
                // If validation fails, the method returns without saving or showing a message.
                var result = await ((ISupportsValidation)FunctionRequest).ValidateAsync();
                if (result.IsValid)
                {
                    var serviceCallResult = await RepositoryService.GetRepository<IFunctionRequestRepository>().GetUpdateFunctionRequestServiceCaller(FunctionRequest).ExecuteAsync();
                    // A toast is shown both when the update did not execute and when it executed
                    // with a status other than Ok.
                    if (serviceCallResult.DidExecute &&
                        serviceCallResult.Result.Status.Equals(PostObjectStatus.Ok))
                    {
                        // The saved object from the update result, not the edited copy, becomes
                        // the node tree's context object.
                        INodeTreeContextObject functionRequest = new FunctionRequest(serviceCallResult.Result.Object);
                        var functionServiceCallersHolder = new FunctionNodeServiceCallersHolder();
                        // The link carries the procedure selector's title, which the tree's page shows.
                        var nodeTreeLink = ActionLinkFactory.Create("NodeTree/ShowNodeTreeView", functionRequest, functionServiceCallersHolder);
                        nodeTreeLink.Text = ResourceService.GetResource("Radiology", "RadiologyRequestProcedureSelector_Title");
                        // The bool returned by the node tree sets the confirmation flag. False,
                        // for example when the tree is closed without confirming, reports
                        // NotStarted.
                        _hasConfirmed = await nodeTreeLink.ExecuteAsync<bool>();
                        ReportProgress?.Invoke(_hasConfirmed ? ElementProgress.Completed : ElementProgress.NotStarted);
                    }
                    else
                    {
                        await NavigationService.ShowToastAsync(ResourceService.GetResource("Radiology", "UpdateFunctionRequestFailed_Text"));
                    }
                }
            }
        }

        /// <summary>
        /// Runs the view model's own validation, not the request's ISupportsValidation check used
        /// in ProceedAsync.
        /// </summary>
        public async Task<ValidationResult> ValidateContentAsync()
        {
            return await ValidateAsync();
        }

        public bool IsComplete()
        {
            return _hasConfirmed;
        }

        /// <summary>
        /// Kept as the opposite of IsComplete, so the next-step action is offered only until the
        /// node tree selection has been confirmed.
        /// </summary>
        public bool CanGoToNextStep()
        {
            return !_hasConfirmed;
        }

        public async Task GoToNextStep()
        {
            await ProceedAsync();
        }
    }
}
