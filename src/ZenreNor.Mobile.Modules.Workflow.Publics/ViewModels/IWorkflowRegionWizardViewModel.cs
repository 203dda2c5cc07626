using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// The wizard passes itself as the requesting view model, so the handler knows which region is
    /// asking. The handler answers asynchronously whether the flow may go on.
    /// </summary>
    public delegate Task<bool> IsWorkflowReadyToProceed(IWorkflowRegionViewModel requestingViewModel);

    /// <summary>
    /// Asynchronous, so the wizard can await the header update before it carries on.
    /// </summary>
    public delegate Task ReportViewModelProgress(ElementProgress progress);

    /// <summary>
    /// Raised when a step needs the draft objects refreshed. Handlers may await the work.
    /// </summary>
    public delegate Task RequestUpdateDraftObjects();

    /// <summary>
    /// Deze interface beschrijft welke dingen deze view model moet hebben.
    /// </summary>
    public interface IWorkflowRegionWizardViewModel : IWorkflowRegionViewModel
    {
        /// <summary>
        ///  Event dat afgevuurd wordt als een status update voor de header die boven aan het scherm weer moet worden gegeven
        /// </summary>
        event ReportViewModelProgress ReportProgress;

        /// <summary>
        /// Subscribed when drafts are used, so that step changes can refresh them.
        /// </summary>
        event RequestUpdateDraftObjects RequestUpdateDrafts;

        /// <summary>
        /// Being a delegate that returns a Task of bool, a multicast subscription yields only the
        /// last handler's result. Keep a single handler.
        /// </summary>
        event IsWorkflowReadyToProceed ReadyToProceed;

        /// <summary>
        /// Kijkt of deze region wizard af is.
        /// </summary>
        bool IsComplete();

        /// <summary>
        /// Kijkt of er naar een volgende stap gegaan kan worden.
        /// </summary>
        bool CanGoToNextStep();

        /// <summary>
        /// Gaat naar de volgende stap.
        /// </summary>
        Task GoToNextStep();
    }
}
