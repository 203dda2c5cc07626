using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The details of one appointment ticket of a patient.
    /// </summary>
    public interface IPatientAppointmentTicketDetailsView : IView
    {
    }
}
