using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of one client step of a workflow.
    /// </summary>
    public interface IClientStepView : IView
    {
    }
}
