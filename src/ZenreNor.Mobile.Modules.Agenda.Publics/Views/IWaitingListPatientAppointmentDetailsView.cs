using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The details of one waiting list appointment of a patient.
    /// </summary>
    public interface IWaitingListPatientAppointmentDetailsView : IView
    {
    }
}
