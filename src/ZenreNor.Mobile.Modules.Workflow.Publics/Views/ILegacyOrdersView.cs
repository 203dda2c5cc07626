using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The list of orders of a patient (legacy orders, and stoma care orders).
    /// </summary>
    public interface ILegacyOrdersView : IView
    {
    }
}
