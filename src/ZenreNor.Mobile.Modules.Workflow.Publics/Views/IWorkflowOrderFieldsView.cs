using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of the order fields of a workflow.
    /// </summary>
    public interface IWorkflowOrderFieldsView : IView
    {
    }
}
