using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of one step of a legacy order.
    /// </summary>
    public interface IOrderStepView : IView
    {
    }
}
