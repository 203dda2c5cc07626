using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The details of an appointment ticket.
    /// </summary>
    public partial class PatientAppointmentTicketDetailsView : RootContentView, IPatientAppointmentTicketDetailsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentTicketDetailsView()
        {
            InitializeComponent();
        }
    }
}
