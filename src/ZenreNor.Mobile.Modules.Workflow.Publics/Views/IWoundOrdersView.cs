using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The list of wound care orders of a patient.
    /// </summary>
    public interface IWoundOrdersView : IView
    {
    }
}
