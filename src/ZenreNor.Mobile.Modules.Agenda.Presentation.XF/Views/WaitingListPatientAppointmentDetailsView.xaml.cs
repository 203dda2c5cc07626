using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The details of a waiting list appointment.
    /// </summary>
    public partial class WaitingListPatientAppointmentDetailsView : RootContentView, IWaitingListPatientAppointmentDetailsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public WaitingListPatientAppointmentDetailsView()
        {
            InitializeComponent();
        }
    }
}
