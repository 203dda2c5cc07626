using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The read-only view of an order.
    /// </summary>
    public interface IReadOnlyOrderView : IView
    {
    }
}
