using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The upcoming and past appointment tickets, one tab each.
    /// </summary>
    public partial class PatientAppointmentsTicketTabView : RootContentView, IPatientAppointmentsTicketTabView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentsTicketTabView()
        {
            InitializeComponent();
        }
    }
}
