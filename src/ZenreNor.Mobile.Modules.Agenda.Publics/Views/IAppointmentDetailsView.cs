using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The details of one appointment.
    /// </summary>
    public interface IAppointmentDetailsView : IView
    {
    }
}
