using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Views
{
    /// <summary>
    /// The overview of the active emergency room registrations, grouped by status.
    /// </summary>
    public interface IRegistrationsOverviewView : IView
    {
    }
}
