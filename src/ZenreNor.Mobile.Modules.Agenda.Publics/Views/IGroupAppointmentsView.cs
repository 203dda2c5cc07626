using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The patient appointments that belong to a group appointment.
    /// </summary>
    public interface IGroupAppointmentsView : IView
    {
    }
}
