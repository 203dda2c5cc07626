using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The report of the orders of one patient.
    /// </summary>
    public interface IOrdersPerPatientView : IView
    {
    }
}
