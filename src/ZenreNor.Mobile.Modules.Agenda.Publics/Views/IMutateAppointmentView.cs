using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The screen to add or edit an appointment.
    /// </summary>
    public interface IMutateAppointmentView : IView
    {
    }
}
