using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// One tab (upcoming, past or waiting list) of the appointments of a patient.
    /// </summary>
    public interface IPatientAppointmentsTabContentView : IView
    {
    }
}
