using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of a workflow note.
    /// </summary>
    public interface IWorkflowNoteView : IView
    {
    }
}
