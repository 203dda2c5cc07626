using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Classes;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// Helper view model for the view that handles order workflow steps.
	/// </summary>
	public class ClientStepViewModel : ObjectViewModel<IWorkflowClientStep>
	{
		#region Private fields
		/// <summary>
		/// A workflow containing client steps.
		/// </summary>
		private readonly IWorkflow _workflow;
		/// <summary>
		/// True when the step places a new order; it selects the title prefix and is passed on to
		/// the order fields view.
		/// </summary>
		private readonly bool _newOrder;
		/// <summary>
		/// When true the user gets warned to close the order.
		/// </summary>
		private bool _exceptionOccurred;
		/// <summary>
		/// Also drives HideFloatingActionButton through the IsProcessing setter, so set the
		/// property rather than this field.
		/// </summary>
		private bool _isProcessing;
		private ObservableCollection<ElementHandler> _elementHandlers;
		#endregion

		#region Public properties
		private IWorkflowClientStep ClientStep => CurrentObject;

		/// <summary>
		/// Indicates whether work is ongoing.
		/// </summary>
		public bool IsProcessing
		{
			get => _isProcessing;
			set
			{
				_isProcessing = value;

				// Hide the save button when the workflow is processing.
				HideFloatingActionButton = value;
				RaisePropertyChanged(nameof(IsProcessing));
			}
		}

		/// <summary>
		/// A collection of element handlers.
		/// </summary>
		public ObservableCollection<ElementHandler> ElementHandlers
		{
			get => _elementHandlers;
			set
			{
				_elementHandlers = value;
				RaisePropertyChanged(nameof(ElementHandlers));
			}
		}

		/// <summary>
		/// Title of the client step.
		/// </summary>
		public string Title => (_newOrder ? "Plaatsen order " : "Order ") + _workflow.Description;
		#endregion
		
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ClientStepViewModel"/> class.
		/// </summary>
		/// <param name="workflow">A workflow containing client steps.</param>
		/// <param name="currentObject">The client step in the workflow.</param>
		/// <param name="newOrder">Whether we are creating a new order.</param>
		public ClientStepViewModel(IWorkflow workflow, IWorkflowClientStep currentObject, bool newOrder) : base(currentObject)
		{

			_workflow = workflow;
			_elementHandlers = new ObservableCollection<ElementHandler>();
			_newOrder = newOrder;
			IsProcessing = false;

			Mode = ViewModelMode.Edit;
		}

		/// <inheritdoc/>
		protected override void Dispose()
		{
			base.Dispose();
			if (ElementHandlers != null)
			{
				foreach (ElementHandler elementHandler in ElementHandlers)
				{
					elementHandler.Dispose();
				}
			}
		}
		#endregion

		/// <summary>
		/// Manages the handling of progress that reports from one of the element handlers' view models.
		/// </summary>
		/// <param name="progress">The progress that was reported from the handler.</param>
		public async Task HandleReportElementProgress(ElementProgress progress)
		{
			IsProcessing = true;
			try
			{
				switch (progress)
				{
					case ElementProgress.Completed:
						// A finished element commits the whole step and closes it, not just that
						// element.
						await CommitAndCloseAsync().WithActivityIndicatorAsync(this);
						break;
					case ElementProgress.Unknown:
					case ElementProgress.Started:
					default:
						break;
				}
			}
			finally
			{
				// Runs even when the commit throws, so the save button is shown again after a
				// failure.
				IsProcessing = false;
			}
		}

		/// <summary>
		/// Manages the handling of the update draft field requests sent by other element view models.
		/// </summary>
		public async Task HandleUpdateDraftFieldsRequest()
		{
			// Tell other elements with possible activity input fields to update their order fields,
			// which will update their input fields aswell.
			// This is needed because some workflow clients allow plugins with input fields from other plugins.
			foreach (ElementHandler handler in ElementHandlers)
			{
				// Only order fields view models are refreshed; other element kinds ignore draft
				// update requests.
				if (handler.ViewData.ViewModel is WorkflowOrderFieldsViewModel orderFieldsViewModel)
				{
					await orderFieldsViewModel.UpdateDraftObjects();
				}
			}
		}

		/// <summary>
		/// Manages the request sent from an element view model to check whether the entire region is complete so that it can proceed to the next element.
		/// </summary>
		/// <param name="requestingViewModel">The element view model that sent the request.</param>
		/// <returns>True when the workflow can proceed, false when it should stay in the current element.</returns>
		public async Task<bool> HandleIsWorkflowReadyToProceed(IWorkflowRegionViewModel requestingViewModel)
		{
			// The requesting region is skipped, so it is not validated against its own unfinished
			// state.
			var validationResult = await ValidateElementHandlers(requestingViewModel);
			return validationResult.IsValid;
		}

		/// <summary>
		/// Validates the client step.
		/// </summary>
		/// <returns>A <see cref="ValidationResult"/> specifying whether the step is valid.</returns>
		protected override async Task<ValidationResult> ValidateAsync()
		{
			return await ValidateElementHandlers();
		}

		/// <summary>
		/// Vallidates all the element handler view models.
		/// </summary>
		/// <param name="requestingRegionViewModel">The region view model to skip in the verification loop.</param>
		/// <returns>A <see cref="ValidationResult"/> specifying whether each handler element is valid.</returns>
		private async Task<ValidationResult> ValidateElementHandlers(IWorkflowRegionViewModel requestingRegionViewModel = null)
		{
			foreach (var h in ElementHandlers)
			{
				// Handlers whose view model is not a region view model are never validated.
				// Regions are compared by reference.
				if (h.ViewData.ViewModel is IWorkflowRegionViewModel regionViewModel && (requestingRegionViewModel == null || requestingRegionViewModel != regionViewModel))
				{
					var validationResult = await regionViewModel.ValidateContentAsync();
					if (!validationResult.IsValid)
					{
						// Validation stops at the first invalid region and returns only that
						// region's result.
						return validationResult;
					}
				}
			}
			return ValidationResult.CreateValid();
		}

		/// <summary>
		/// Commits changes to the client step.
		/// </summary>
		/// <param name="e">Specifies additional information about the commit.</param>
		/// <returns>A <see cref="Task"/> for this operation.</returns>
		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			IsProcessing = true;
			try
			{
				var validationResult = await ValidateAsync();
				if (validationResult.IsValid)
				{
					// If a region has a wizard try to go to the next step.
					var regionToGoToNextStepIn = ElementHandlers.Where(h => h.ViewData.ViewModel is IWorkflowRegionWizardViewModel wizard && !wizard.IsComplete() && wizard.CanGoToNextStep()).FirstOrDefault();
					if (regionToGoToNextStepIn != null)
					{
						await ((IWorkflowRegionWizardViewModel) regionToGoToNextStepIn.ViewData.ViewModel).GoToNextStep();

						e.Cancel = true;
						return;
					}

					// Every element is committed in parallel. IsProcessing stays true after a
					// commit that is not cancelled, because the step closes afterwards.
					await Task.WhenAll(ElementHandlers.Select(element => element.ViewData.ViewModel.CommitResultAsync()));
				}
				else
				{
					e.Cancel = true;
				}
			}
			finally
			{
				// When cancelled not all element handlers are committed, so they wouldn't reactivate their input.
				// Because the workflow was still processing the order can't be responsive again. So disable processing.
				if (e.Cancel)
				{
					IsProcessing = false;
				}
			}
		}

		/// <inheritdoc/>
		protected override object DetermineCommitResult()
		{
			var result = new Dictionary<HiXObjectReference, PostValue>();
			foreach (var r in ElementHandlers)
			{
				if (r.ViewData.ViewModel.Result is PostValue postValue)
				{
					// Keyed by element object id; two handlers sharing an id make Add throw.
					result.Add(r.Element.ObjectId, postValue);
				}
				else
				{
					// Any element whose result is not a PostValue aborts the whole commit result,
					// including elements that are committed but null.
					throw new WorkflowException(_workflow, "Unexpected result value for element " + r.Element.ObjectId.ObjectIds[0], null);
				}
			}

			return result;
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			foreach (var eleProcessData in ClientStep.ElementProcessData)
			{
				try
				{
					// A null view data result (no activity parameters) is still wrapped in a
					// handler.
					var viewData = await GetViewViewModelPairForElement(_workflow, eleProcessData);
					ElementHandlers.Add(new ElementHandler(
						element: eleProcessData.Element,
						viewData: viewData,
						onElementCompleted: HandleReportElementProgress,
						isWorkflowReadyToProceed: HandleIsWorkflowReadyToProceed,
						onRequestUpdateDraftObjects: HandleUpdateDraftFieldsRequest));
				}
				catch (Exception ex)
				{
					// Something went wrong with the view's data retrieval
					_exceptionOccurred = true;
					// After an alert the step is discarded and the remaining elements are not
					// loaded.
					await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Workflow", "OrderFailedToContinueTitle"), ex.Message, null, ResourceService.GetResource("Workflow", "CancelButton_Back"));
					await DiscardAndCloseAsync();
					return;
				}
			}
		}

		private async Task<IViewViewModelPair> GetViewViewModelPairForElement(IWorkflow workflow, IWorkflowElementProcessData elementProcessData)
		{
			// Only the first activity parameter is used; without any parameter the element gets no
			// view.
			var param = elementProcessData.ActivityParameters.FirstOrDefault();
			if (param != null)
			{
				switch (elementProcessData.Activity.PluginTypeId)
				{
					case "000204": // Notitie
						return await ActionLink.ExecuteAsync<IViewViewModelPair>("Note/GetNoteView", param.ValueAsCsObject.ObjectId);
					case "000015": // Order velden
						return await ActionLink.ExecuteAsync<IViewViewModelPair>("Order/GetOrderFieldsView", workflow, param.ValueAsCsObject.ObjectId, _newOrder);
					case "000001": // Lab bestellen
						return await ActionLink.ExecuteAsync<IViewViewModelPair>("LabOrder/GetLabOrderView", ((IObjectModel)workflow).ObjectId, param.ValueAsCsObject.ObjectId);
					case "000003": // Functie Aanvraag
						return await ActionLink.ExecuteAsync<IViewViewModelPair>("FunctionRequest/FunctionRequestView", ((IObjectModel)workflow).ObjectId, param.ValueAsCsObject.ObjectId);
					case "000016":
					case "000031":
						// Both plugin ids share the recipient view, which is only used when the
						// repository reports support for it.
						if (await OrderRepository.Instance.IsRecipientViewSupported())
						{
							return await ActionLink.ExecuteAsync<IViewViewModelPair>("Order/GetRecipientView", workflow, elementProcessData.Activity, param.ValueAsCsObject.ObjectId);
						}
						else
						{
							throw new Exception(ResourceService.GetResource("Workflow", "OrderContainsUnsupportedActivity"));
						}
					default:
						throw new Exception(ResourceService.GetResource("Workflow", "OrderContainsUnsupportedActivity"));
				}
			}

			return null;
		}
		#region Interface Implementations
		/// <inheritdoc />
		protected override Task<ConfirmationResult> ConfirmDiscardAsync()
		{
			if (_exceptionOccurred)
			{
				// After a load failure the step closes without asking, since the user has already
				// been alerted.
				return Task.FromResult(ConfirmationResult.CreateConfirmed());
			}

			return Task.FromResult(ConfirmationResult.CreatePromptMessage());
		}
		#endregion
	}
}
