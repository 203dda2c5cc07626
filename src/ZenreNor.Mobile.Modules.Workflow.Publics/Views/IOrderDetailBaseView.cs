using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The detail view of one wound or stoma care order.
    /// </summary>
    public interface IOrderDetailBaseView : IView
    {
    }
}
