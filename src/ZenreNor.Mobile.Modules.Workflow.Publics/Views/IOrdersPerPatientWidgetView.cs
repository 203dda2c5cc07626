using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The widget that shows the orders of a patient.
    /// </summary>
    public interface IOrdersPerPatientWidgetView : IView
    {
    }
}
