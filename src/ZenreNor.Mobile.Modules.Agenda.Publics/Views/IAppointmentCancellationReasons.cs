using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The list of reasons to choose from when an appointment is cancelled or marked as not complete.
    /// </summary>
    public interface IAppointmentCancellationReasons : IView
    {
    }
}
