using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The QR code of an appointment ticket.
    /// </summary>
    public partial class PatientAppointmentTicketQrCodeDetailsView : RootContentView, IPatientAppointmentTicketQrCodeDetailsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentTicketQrCodeDetailsView()
        {
            InitializeComponent();
        }
    }
}
