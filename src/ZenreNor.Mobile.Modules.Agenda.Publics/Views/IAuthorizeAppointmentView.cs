using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The authorization of an appointment with its patient appointments and resources.
    /// </summary>
    public interface IAuthorizeAppointmentView : IView
    {
    }
}
