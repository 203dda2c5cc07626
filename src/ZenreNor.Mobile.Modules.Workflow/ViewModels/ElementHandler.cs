using System;

using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// This class combines an element in a process with its associated validation information and its view model and view.
	/// </summary>
	public class ElementHandler : IDisposable
	{
		/// <summary>
		/// Event handler for when this element has been completed by its view model.
		/// </summary>
		private readonly ReportViewModelProgress _onElementCompleted;
		/// <summary>
		/// Event handler for asking if the workflow is ready to proceed from the current element.
		/// </summary>
		private readonly IsWorkflowReadyToProceed _isWorkflowReadyToProceed;
		/// <summary>
		/// Event handler for requesting to update draft fields from elements with common data access visibility.
		/// </summary>
		private readonly RequestUpdateDraftObjects _onRequestUpdateDraftObjects;

		/// <summary>
		/// A wrapper for a <see cref="IWorkflowElement"/>.
		/// </summary>
		public IWorkflowElement Element { get; private set; }
		/// <summary>
		/// The view and associated view model for the <see cref="IWorkflowElement"/>.
		/// </summary>
		public IViewViewModelPair ViewData { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ElementHandler"/> class.
		/// </summary>
		/// <param name="element">A workflow element.</param>
		/// <param name="viewData">The view and associated view model for the <see cref="IWorkflowElement"/>.</param>
		/// <param name="onElementCompleted">Event handler for when this element has been completed by its view model.</param>
		/// <param name="isWorkflowReadyToProceed">Event handler for asking if the workflow is ready to proceed from the current element.</param>
		/// <param name="onRequestUpdateDraftObjects">Event handler for requesting to update draft fields from elements with common data access visibility.</param>
		internal ElementHandler(IWorkflowElement element, IViewViewModelPair viewData, ReportViewModelProgress onElementCompleted, IsWorkflowReadyToProceed isWorkflowReadyToProceed, RequestUpdateDraftObjects onRequestUpdateDraftObjects)
		{
			Element = element;
			ViewData = viewData;
			_onElementCompleted = onElementCompleted;
			_isWorkflowReadyToProceed = isWorkflowReadyToProceed;
			_onRequestUpdateDraftObjects = onRequestUpdateDraftObjects;

			// Attach to the progress event of the view model.
			if (viewData.ViewModel is IWorkflowRegionWizardViewModel wizardViewModel)
			{
				// Only wizard view models raise these events; handlers for other view models never
				// subscribe.
				wizardViewModel.ReadyToProceed += _isWorkflowReadyToProceed;
				wizardViewModel.ReportProgress += _onElementCompleted;
				wizardViewModel.RequestUpdateDrafts += _onRequestUpdateDraftObjects;
			}
		}

		/// <inheritdoc />
		public void Dispose()
		{
			if (ViewData?.ViewModel is IWorkflowRegionWizardViewModel wizardViewModel)
			{
				// Unsubscribing uses the same delegate instances stored at construction, so these
				// fields must not be reassigned.
				wizardViewModel.ReadyToProceed -= _isWorkflowReadyToProceed;
				wizardViewModel.ReportProgress -= _onElementCompleted;
				wizardViewModel.RequestUpdateDrafts -= _onRequestUpdateDraftObjects;

				// Dispose is called before the client steps viewmodel is allowed to commit,
				// this is why elements need validation before the commit.
				if (wizardViewModel is IDisposable disposableViewModel)
				{
					// The wizard view model is disposed here as well, so it cannot be validated
					// after the handler is disposed.
					disposableViewModel.Dispose();
				}
			}
		}
	}
}
