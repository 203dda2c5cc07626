using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of a patient from the user's appointments of a day, without the header.
    /// </summary>
    public interface ISelectPatientByMyAppointmentWithoutHeaderView : IView
    {
    }
}
