using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view where one item of a simple order is edited.
    /// </summary>
    public interface IEditSimpleOrderItemView : IView
    {
    }
}
