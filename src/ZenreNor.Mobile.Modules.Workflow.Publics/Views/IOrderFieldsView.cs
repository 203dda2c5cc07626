using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of the fields of an order.
    /// </summary>
    public interface IOrderFieldsView : IView
    {
    }
}
