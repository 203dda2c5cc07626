using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Views
{
    /// <summary>
    /// The overview of the acts of a patient.
    /// </summary>
    public interface IActOverviewView : IView
    {
    }
}
