using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The QR code of one appointment ticket of a patient.
    /// </summary>
    public interface IPatientAppointmentTicketQrCodeDetailsView : IView
    {
    }
}
