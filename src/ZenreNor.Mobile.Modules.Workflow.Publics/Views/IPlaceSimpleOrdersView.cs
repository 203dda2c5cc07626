using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view where simple orders are placed.
    /// </summary>
    public interface IPlaceSimpleOrdersView : IView
    {
    }
}
